using DevExpress.XtraGrid;

using Obberel.UI;

namespace ContractOne.UI.Undertakings.Products.UndertakingProducts
{
    public partial class ProductUnitForm : Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        #region Base Form

        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.viewOwner = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridPeriod = new Obberel.UI.DataGrid();
            this.viewPeriod = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.viewBeneficiary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.gridProperties = new Obberel.UI.DataGrid();
            this.gridViewProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtGroupActDesc = new Obberel.UI.EditTextButton();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtAreaId = new Obberel.UI.EditText();
            this.txtGroupActId = new Obberel.UI.EditText();
            this.staticText6 = new Obberel.UI.StaticText();
            this.txtAreaDesc = new Obberel.UI.EditTextButton();
            this.txtProdTypeDesc = new Obberel.UI.EditTextButton();
            this.staticText5 = new Obberel.UI.StaticText();
            this.txtProdTypeId = new Obberel.UI.EditText();
            this.optBtnActive = new Obberel.UI.OptionBtn();
            this.optBtnTitle = new Obberel.UI.OptionBtn();
            this.txtName = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtCode = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.spliContainerTreeView = new Obberel.UI.SpliContainer();
            this.staticText16 = new Obberel.UI.StaticText();
            this.cboLevelTitle = new Obberel.UI.ComboBox();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtComments = new Obberel.UI.EditMemo();
            this.dtDateCreate = new Obberel.UI.EditDateTime();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtPlace = new Obberel.UI.EditText();
            this.staticText8 = new Obberel.UI.StaticText();
            this.tabPageArea = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtLeftLand = new Obberel.UI.EditText();
            this.staticText13 = new Obberel.UI.StaticText();
            this.txtFundLand = new Obberel.UI.EditText();
            this.txtAreaTotal = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.txtRightLand = new Obberel.UI.EditText();
            this.staticText15 = new Obberel.UI.StaticText();
            this.staticText12 = new Obberel.UI.StaticText();
            this.txtFreightLand = new Obberel.UI.EditText();
            this.staticText14 = new Obberel.UI.StaticText();
            this.tabPageProperties = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageAddInfo = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox3 = new Obberel.UI.GroupBox();
            this.txtOcrCodeName5 = new Obberel.UI.EditTextButton();
            this.txtOcrCode5 = new Obberel.UI.EditText();
            this.txtOcrCodeName4 = new Obberel.UI.EditTextButton();
            this.txtOcrCode4 = new Obberel.UI.EditText();
            this.txtOcrCodeName3 = new Obberel.UI.EditTextButton();
            this.txtOcrCode3 = new Obberel.UI.EditText();
            this.txtOcrCodeName2 = new Obberel.UI.EditTextButton();
            this.txtOcrCode2 = new Obberel.UI.EditText();
            this.txtOcrCodeName = new Obberel.UI.EditTextButton();
            this.txtOcrCode = new Obberel.UI.EditText();
            this.lbOcrCode5 = new Obberel.UI.StaticText();
            this.lbOcrCode4 = new Obberel.UI.StaticText();
            this.lbOcrCode3 = new Obberel.UI.StaticText();
            this.lbOcrCode2 = new Obberel.UI.StaticText();
            this.lbOcrCode = new Obberel.UI.StaticText();
            this.txtPrjName = new Obberel.UI.EditTextButton();
            this.txtPrjCode = new Obberel.UI.EditText();
            this.lbProject = new Obberel.UI.StaticText();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.txtCondominiumFee = new Obberel.UI.EditText();
            this.lbCondominiumFee = new Obberel.UI.StaticText();
            this.txtCommonCharges = new Obberel.UI.EditText();
            this.lbCommonCharges = new Obberel.UI.StaticText();
            this.txtWeight = new Obberel.UI.EditText();
            this.lbWeight = new Obberel.UI.StaticText();
            this.txtCalculationFactor = new Obberel.UI.EditText();
            this.lbCalculationFactor = new Obberel.UI.StaticText();
            this.tabPageOwner = new DevExpress.XtraTab.XtraTabPage();
            this.btnActive = new Obberel.UI.Button();
            this.btnUpdatePeriod = new Obberel.UI.Button();
            this.btnAddPeriod = new Obberel.UI.Button();
            this.btnBlock = new Obberel.UI.Button();
            this.btnRemove = new Obberel.UI.Button();
            this.btnSave = new Obberel.UI.Button();
            this.treeViewProductsUnit = new Obberel.UI.DataGridTreeView();
            this.contextMenu1 = new Obberel.UI.ContextMenu();
            this.menuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBlock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNew = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.viewOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBeneficiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupActDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupActId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdTypeDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdTypeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerTreeView.Panel1)).BeginInit();
            this.spliContainerTreeView.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerTreeView.Panel2)).BeginInit();
            this.spliContainerTreeView.Panel2.SuspendLayout();
            this.spliContainerTreeView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLevelTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateCreate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateCreate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlace.Properties)).BeginInit();
            this.tabPageArea.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftLand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFundLand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRightLand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightLand.Properties)).BeginInit();
            this.tabPageProperties.SuspendLayout();
            this.tabPageAddInfo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCondominiumFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommonCharges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalculationFactor.Properties)).BeginInit();
            this.tabPageOwner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewProductsUnit)).BeginInit();
            this.contextMenu1.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewOwner
            // 
            this.viewOwner.GridControl = this.gridPeriod;
            this.viewOwner.Name = "viewOwner";
            this.viewOwner.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewOwner.OptionsDetail.ShowDetailTabs = false;
            this.viewOwner.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewOwner.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.viewOwner.OptionsView.ShowGroupPanel = false;
            this.viewOwner.OptionsView.ShowIndicator = false;
            // 
            // gridPeriod
            // 
            this.gridPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPeriod.DontSavePosition = false;
            this.gridPeriod.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridLevelNode1.LevelTemplate = this.viewOwner;
            gridLevelNode2.LevelTemplate = this.viewBeneficiary;
            gridLevelNode2.RelationName = "Beneficiaries";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Owners";
            this.gridPeriod.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridPeriod.Location = new System.Drawing.Point(0, 2);
            this.gridPeriod.MainView = this.viewPeriod;
            this.gridPeriod.Name = "gridPeriod";
            this.gridPeriod.Size = new System.Drawing.Size(391, 223);
            this.gridPeriod.TabIndex = 12;
            this.gridPeriod.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewPeriod,
            this.viewBeneficiary,
            this.viewOwner});
            // 
            // viewPeriod
            // 
            this.viewPeriod.GridControl = this.gridPeriod;
            this.viewPeriod.Name = "viewPeriod";
            this.viewPeriod.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewPeriod.OptionsDetail.ShowDetailTabs = false;
            this.viewPeriod.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewPeriod.OptionsSelection.EnableAppearanceHideSelection = false;
            this.viewPeriod.OptionsView.ShowGroupPanel = false;
            // 
            // viewBeneficiary
            // 
            this.viewBeneficiary.GridControl = this.gridPeriod;
            this.viewBeneficiary.Name = "viewBeneficiary";
            this.viewBeneficiary.OptionsDetail.EnableMasterViewMode = false;
            this.viewBeneficiary.OptionsDetail.ShowDetailTabs = false;
            this.viewBeneficiary.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewBeneficiary.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.viewBeneficiary.OptionsView.ShowGroupPanel = false;
            this.viewBeneficiary.OptionsView.ShowIndicator = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 409);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 16;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridProperties
            // 
            this.gridProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProperties.DontSavePosition = false;
            this.gridProperties.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridProperties.Location = new System.Drawing.Point(0, 0);
            this.gridProperties.MainView = this.gridViewProperties;
            this.gridProperties.Name = "gridProperties";
            this.gridProperties.Size = new System.Drawing.Size(425, 257);
            this.gridProperties.TabIndex = 13;
            this.gridProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProperties});
            // 
            // gridViewProperties
            // 
            this.gridViewProperties.GridControl = this.gridProperties;
            this.gridViewProperties.Name = "gridViewProperties";
            this.gridViewProperties.OptionsView.ShowDetailButtons = false;
            this.gridViewProperties.OptionsView.ShowGroupPanel = false;
            // 
            // txtGroupActDesc
            // 
            this.txtGroupActDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.txtGroupActDesc.DataSourceInformation = null;
            this.txtGroupActDesc.Location = new System.Drawing.Point(180, 64);
            this.txtGroupActDesc.Name = "txtGroupActDesc";
            this.txtGroupActDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtGroupActDesc.Properties.Appearance.Options.UseFont = true;
            this.txtGroupActDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtGroupActDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupActDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupActDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtGroupActDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtGroupActDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtGroupActDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupActDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtGroupActDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtGroupActDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtGroupActDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtGroupActDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupActDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupActDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtGroupActDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtGroupActDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtGroupActDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupActDesc.Properties.AutoHeight = false;
            this.txtGroupActDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtGroupActDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtGroupActDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupActDesc.Properties.EditFormat.FormatString = "f0";
            this.txtGroupActDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupActDesc.Size = new System.Drawing.Size(237, 17);
            this.txtGroupActDesc.TabIndex = 12;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.LinkedTo = this.txtAreaId;
            this.staticText4.Location = new System.Drawing.Point(6, 28);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(109, 17);
            this.staticText4.TabIndex = 7;
            this.staticText4.Text = "Tipo de Area";
            // 
            // txtAreaId
            // 
            this.txtAreaId.DataSourceInformation = null;
            this.txtAreaId.Location = new System.Drawing.Point(115, 28);
            this.txtAreaId.Name = "txtAreaId";
            this.txtAreaId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAreaId.Properties.Appearance.Options.UseFont = true;
            this.txtAreaId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAreaId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAreaId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAreaId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAreaId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAreaId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtAreaId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAreaId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAreaId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAreaId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAreaId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAreaId.Properties.AutoHeight = false;
            this.txtAreaId.Properties.DisplayFormat.FormatString = "f0";
            this.txtAreaId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAreaId.Properties.EditFormat.FormatString = "f0";
            this.txtAreaId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAreaId.Size = new System.Drawing.Size(63, 17);
            this.txtAreaId.TabIndex = 7;
            // 
            // txtGroupActId
            // 
            this.txtGroupActId.DataSourceInformation = null;
            this.txtGroupActId.Location = new System.Drawing.Point(115, 64);
            this.txtGroupActId.Name = "txtGroupActId";
            this.txtGroupActId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtGroupActId.Properties.Appearance.Options.UseFont = true;
            this.txtGroupActId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtGroupActId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupActId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupActId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtGroupActId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtGroupActId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtGroupActId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtGroupActId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtGroupActId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupActId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtGroupActId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtGroupActId.Properties.AutoHeight = false;
            this.txtGroupActId.Properties.DisplayFormat.FormatString = "f0";
            this.txtGroupActId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupActId.Properties.EditFormat.FormatString = "f0";
            this.txtGroupActId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupActId.Size = new System.Drawing.Size(63, 17);
            this.txtGroupActId.TabIndex = 11;
            // 
            // staticText6
            // 
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText6.LinkedTo = this.txtGroupActId;
            this.staticText6.Location = new System.Drawing.Point(6, 64);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(109, 17);
            this.staticText6.TabIndex = 13;
            this.staticText6.Text = "Grupo de Atividade";
            // 
            // txtAreaDesc
            // 
            this.txtAreaDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.txtAreaDesc.DataSourceInformation = null;
            this.txtAreaDesc.Location = new System.Drawing.Point(180, 28);
            this.txtAreaDesc.Name = "txtAreaDesc";
            this.txtAreaDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAreaDesc.Properties.Appearance.Options.UseFont = true;
            this.txtAreaDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAreaDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAreaDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAreaDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAreaDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAreaDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtAreaDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAreaDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtAreaDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAreaDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAreaDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtAreaDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAreaDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAreaDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAreaDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAreaDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtAreaDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAreaDesc.Properties.AutoHeight = false;
            this.txtAreaDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAreaDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtAreaDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAreaDesc.Properties.EditFormat.FormatString = "f0";
            this.txtAreaDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAreaDesc.Size = new System.Drawing.Size(237, 17);
            this.txtAreaDesc.TabIndex = 8;
            // 
            // txtProdTypeDesc
            // 
            this.txtProdTypeDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.txtProdTypeDesc.DataSourceInformation = null;
            this.txtProdTypeDesc.Location = new System.Drawing.Point(180, 46);
            this.txtProdTypeDesc.Name = "txtProdTypeDesc";
            this.txtProdTypeDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtProdTypeDesc.Properties.Appearance.Options.UseFont = true;
            this.txtProdTypeDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtProdTypeDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtProdTypeDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProdTypeDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtProdTypeDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtProdTypeDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtProdTypeDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtProdTypeDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtProdTypeDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtProdTypeDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtProdTypeDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtProdTypeDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtProdTypeDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProdTypeDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtProdTypeDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtProdTypeDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtProdTypeDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtProdTypeDesc.Properties.AutoHeight = false;
            this.txtProdTypeDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtProdTypeDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtProdTypeDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProdTypeDesc.Properties.EditFormat.FormatString = "f0";
            this.txtProdTypeDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProdTypeDesc.Size = new System.Drawing.Size(237, 17);
            this.txtProdTypeDesc.TabIndex = 10;
            // 
            // staticText5
            // 
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.LinkedTo = this.txtProdTypeId;
            this.staticText5.Location = new System.Drawing.Point(6, 46);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(109, 17);
            this.staticText5.TabIndex = 10;
            this.staticText5.Text = "Tipo de Prod.";
            // 
            // txtProdTypeId
            // 
            this.txtProdTypeId.DataSourceInformation = null;
            this.txtProdTypeId.Location = new System.Drawing.Point(115, 46);
            this.txtProdTypeId.Name = "txtProdTypeId";
            this.txtProdTypeId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtProdTypeId.Properties.Appearance.Options.UseFont = true;
            this.txtProdTypeId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtProdTypeId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtProdTypeId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProdTypeId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtProdTypeId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtProdTypeId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtProdTypeId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtProdTypeId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtProdTypeId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProdTypeId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtProdTypeId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtProdTypeId.Properties.AutoHeight = false;
            this.txtProdTypeId.Properties.DisplayFormat.FormatString = "f0";
            this.txtProdTypeId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProdTypeId.Properties.EditFormat.FormatString = "f0";
            this.txtProdTypeId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProdTypeId.Size = new System.Drawing.Size(63, 17);
            this.txtProdTypeId.TabIndex = 9;
            // 
            // optBtnActive
            // 
            this.optBtnActive.AutoSize = true;
            this.optBtnActive.DataSourceInformation = null;
            this.optBtnActive.Location = new System.Drawing.Point(93, 6);
            this.optBtnActive.Name = "optBtnActive";
            this.optBtnActive.Size = new System.Drawing.Size(50, 17);
            this.optBtnActive.TabIndex = 2;
            this.optBtnActive.TabStop = true;
            this.optBtnActive.Text = "Ativo";
            this.optBtnActive.UseVisualStyleBackColor = true;
            // 
            // optBtnTitle
            // 
            this.optBtnTitle.AutoSize = true;
            this.optBtnTitle.DataSourceInformation = null;
            this.optBtnTitle.Location = new System.Drawing.Point(18, 6);
            this.optBtnTitle.Name = "optBtnTitle";
            this.optBtnTitle.Size = new System.Drawing.Size(51, 17);
            this.optBtnTitle.TabIndex = 1;
            this.optBtnTitle.TabStop = true;
            this.optBtnTitle.Text = "Título";
            this.optBtnTitle.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.txtName.DataSourceInformation = null;
            this.txtName.Location = new System.Drawing.Point(97, 50);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtName.Properties.Appearance.Options.UseFont = true;
            this.txtName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtName.Properties.AutoHeight = false;
            this.txtName.Properties.DisplayFormat.FormatString = "f0";
            this.txtName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Properties.EditFormat.FormatString = "f0";
            this.txtName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Size = new System.Drawing.Size(326, 17);
            this.txtName.TabIndex = 4;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.txtName;
            this.staticText2.Location = new System.Drawing.Point(15, 50);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(82, 17);
            this.staticText2.TabIndex = 2;
            this.staticText2.Text = "Nome";
            // 
            // txtCode
            // 
            this.txtCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.txtCode.DataSourceInformation = null;
            this.txtCode.Location = new System.Drawing.Point(97, 32);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCode.Properties.Appearance.Options.UseFont = true;
            this.txtCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCode.Properties.AutoHeight = false;
            this.txtCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Properties.EditFormat.FormatString = "f0";
            this.txtCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Size = new System.Drawing.Size(326, 17);
            this.txtCode.TabIndex = 3;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = this.txtCode;
            this.staticText1.Location = new System.Drawing.Point(15, 32);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(82, 17);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Código";
            // 
            // spliContainerTreeView
            // 
            this.spliContainerTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainerTreeView.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerTreeView.Location = new System.Drawing.Point(12, 4);
            this.spliContainerTreeView.Name = "spliContainerTreeView";
            // 
            // spliContainerTreeView.Panel1
            // 
            this.spliContainerTreeView.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.spliContainerTreeView.Panel1.Controls.Add(this.staticText16);
            this.spliContainerTreeView.Panel1.Controls.Add(this.cboLevelTitle);
            this.spliContainerTreeView.Panel1.Controls.Add(this.tabControl1);
            this.spliContainerTreeView.Panel1.Controls.Add(this.optBtnActive);
            this.spliContainerTreeView.Panel1.Controls.Add(this.optBtnTitle);
            this.spliContainerTreeView.Panel1.Controls.Add(this.staticText1);
            this.spliContainerTreeView.Panel1.Controls.Add(this.txtName);
            this.spliContainerTreeView.Panel1.Controls.Add(this.txtCode);
            this.spliContainerTreeView.Panel1.Controls.Add(this.staticText2);
            this.spliContainerTreeView.Panel1.Text = "Panel1";
            // 
            // spliContainerTreeView.Panel2
            // 
            this.spliContainerTreeView.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spliContainerTreeView.Panel2.Controls.Add(this.btnBlock);
            this.spliContainerTreeView.Panel2.Controls.Add(this.btnRemove);
            this.spliContainerTreeView.Panel2.Controls.Add(this.btnSave);
            this.spliContainerTreeView.Panel2.Controls.Add(this.treeViewProductsUnit);
            this.spliContainerTreeView.Panel2.Controls.Add(this.btnNew);
            this.spliContainerTreeView.Panel2.Text = "Panel2";
            this.spliContainerTreeView.Size = new System.Drawing.Size(1004, 388);
            this.spliContainerTreeView.SplitterPosition = 443;
            this.spliContainerTreeView.TabIndex = 3;
            this.spliContainerTreeView.Text = "spliContainer1";
            // 
            // staticText16
            // 
            this.staticText16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText16.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText16.LinkedTo = this.cboLevelTitle;
            this.staticText16.Location = new System.Drawing.Point(15, 359);
            this.staticText16.Name = "staticText16";
            this.staticText16.Size = new System.Drawing.Size(82, 17);
            this.staticText16.TabIndex = 19;
            this.staticText16.Text = "Nível";
            // 
            // cboLevelTitle
            // 
            this.cboLevelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboLevelTitle.DataSourceInformation = null;
            this.cboLevelTitle.Location = new System.Drawing.Point(97, 359);
            this.cboLevelTitle.Name = "cboLevelTitle";
            this.cboLevelTitle.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboLevelTitle.Properties.Appearance.Options.UseFont = true;
            this.cboLevelTitle.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboLevelTitle.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboLevelTitle.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboLevelTitle.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboLevelTitle.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboLevelTitle.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboLevelTitle.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboLevelTitle.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboLevelTitle.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboLevelTitle.Properties.AutoHeight = false;
            this.cboLevelTitle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboLevelTitle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboLevelTitle.ShowTextCombo = Obberel.UI.eShowTextCombo.AssignedItems;
            this.cboLevelTitle.Size = new System.Drawing.Size(326, 17);
            this.cboLevelTitle.TabIndex = 18;
            this.cboLevelTitle.ValueAlign = Obberel.UI.eValueAlign.LeftAlign;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(4, 72);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageGeneral;
            this.tabControl1.Size = new System.Drawing.Size(432, 284);
            this.tabControl1.TabIndex = 17;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGeneral,
            this.tabPageArea,
            this.tabPageProperties,
            this.tabPageAddInfo,
            this.tabPageOwner});
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.staticText10);
            this.tabPageGeneral.Controls.Add(this.dtDateCreate);
            this.tabPageGeneral.Controls.Add(this.staticText9);
            this.tabPageGeneral.Controls.Add(this.txtGroupActId);
            this.tabPageGeneral.Controls.Add(this.txtComments);
            this.tabPageGeneral.Controls.Add(this.txtAreaId);
            this.tabPageGeneral.Controls.Add(this.txtPlace);
            this.tabPageGeneral.Controls.Add(this.staticText8);
            this.tabPageGeneral.Controls.Add(this.staticText6);
            this.tabPageGeneral.Controls.Add(this.staticText4);
            this.tabPageGeneral.Controls.Add(this.txtAreaDesc);
            this.tabPageGeneral.Controls.Add(this.txtProdTypeDesc);
            this.tabPageGeneral.Controls.Add(this.txtGroupActDesc);
            this.tabPageGeneral.Controls.Add(this.txtProdTypeId);
            this.tabPageGeneral.Controls.Add(this.staticText5);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(425, 257);
            this.tabPageGeneral.Text = "Geral";
            // 
            // staticText10
            // 
            this.staticText10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText10.LinkedTo = this.txtComments;
            this.staticText10.Location = new System.Drawing.Point(6, 105);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(109, 148);
            this.staticText10.TabIndex = 21;
            this.staticText10.Text = "Observações";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Location = new System.Drawing.Point(115, 105);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(302, 148);
            this.txtComments.TabIndex = 19;
            // 
            // dtDateCreate
            // 
            this.dtDateCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.dtDateCreate.DataSourceInformation = null;
            this.dtDateCreate.EditValue = null;
            this.dtDateCreate.Enabled = false;
            this.dtDateCreate.Location = new System.Drawing.Point(115, 7);
            this.dtDateCreate.Name = "dtDateCreate";
            this.dtDateCreate.Properties.Appearance.Options.UseTextOptions = true;
            this.dtDateCreate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtDateCreate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtDateCreate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtDateCreate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtDateCreate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtDateCreate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtDateCreate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtDateCreate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDateCreate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDateCreate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtDateCreate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dtDateCreate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dtDateCreate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dtDateCreate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dtDateCreate.Size = new System.Drawing.Size(302, 20);
            this.dtDateCreate.TabIndex = 16;
            // 
            // staticText9
            // 
            this.staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText9.LinkedTo = this.txtPlace;
            this.staticText9.Location = new System.Drawing.Point(6, 82);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(109, 17);
            this.staticText9.TabIndex = 20;
            this.staticText9.Text = "Local";
            // 
            // txtPlace
            // 
            this.txtPlace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.txtPlace.DataSourceInformation = null;
            this.txtPlace.Location = new System.Drawing.Point(115, 82);
            this.txtPlace.Name = "txtPlace";
            this.txtPlace.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPlace.Properties.Appearance.Options.UseFont = true;
            this.txtPlace.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPlace.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPlace.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPlace.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPlace.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPlace.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPlace.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPlace.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPlace.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPlace.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPlace.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPlace.Properties.AutoHeight = false;
            this.txtPlace.Properties.DisplayFormat.FormatString = "f0";
            this.txtPlace.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPlace.Properties.EditFormat.FormatString = "f0";
            this.txtPlace.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPlace.Size = new System.Drawing.Size(302, 17);
            this.txtPlace.TabIndex = 18;
            // 
            // staticText8
            // 
            this.staticText8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText8.LinkedTo = this.dtDateCreate;
            this.staticText8.Location = new System.Drawing.Point(6, 7);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(109, 20);
            this.staticText8.TabIndex = 17;
            this.staticText8.Text = "Cadastro";
            // 
            // tabPageArea
            // 
            this.tabPageArea.Controls.Add(this.groupBox1);
            this.tabPageArea.Name = "tabPageArea";
            this.tabPageArea.Size = new System.Drawing.Size(425, 257);
            this.tabPageArea.Text = "Área";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.groupBox1.Controls.Add(this.txtLeftLand);
            this.groupBox1.Controls.Add(this.staticText13);
            this.groupBox1.Controls.Add(this.txtAreaTotal);
            this.groupBox1.Controls.Add(this.txtFundLand);
            this.groupBox1.Controls.Add(this.staticText11);
            this.groupBox1.Controls.Add(this.txtRightLand);
            this.groupBox1.Controls.Add(this.staticText15);
            this.groupBox1.Controls.Add(this.staticText12);
            this.groupBox1.Controls.Add(this.txtFreightLand);
            this.groupBox1.Controls.Add(this.staticText14);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 124);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Área m²";
            // 
            // txtLeftLand
            // 
            this.txtLeftLand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLeftLand.DataSourceInformation = null;
            this.txtLeftLand.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            this.txtLeftLand.Location = new System.Drawing.Point(199, 19);
            this.txtLeftLand.Name = "txtLeftLand";
            this.txtLeftLand.Properties.AllowMouseWheel = false;
            this.txtLeftLand.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtLeftLand.Properties.Appearance.Options.UseFont = true;
            this.txtLeftLand.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLeftLand.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLeftLand.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtLeftLand.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtLeftLand.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtLeftLand.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtLeftLand.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtLeftLand.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtLeftLand.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtLeftLand.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtLeftLand.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtLeftLand.Properties.AutoHeight = false;
            this.txtLeftLand.Properties.DisplayFormat.FormatString = "n2";
            this.txtLeftLand.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLeftLand.Properties.EditFormat.FormatString = "n2";
            this.txtLeftLand.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtLeftLand.Properties.Mask.EditMask = "n2";
            this.txtLeftLand.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtLeftLand.Size = new System.Drawing.Size(181, 17);
            this.txtLeftLand.TabIndex = 4;
            // 
            // staticText13
            // 
            this.staticText13.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText13.LinkedTo = this.txtFundLand;
            this.staticText13.Location = new System.Drawing.Point(6, 55);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(193, 17);
            this.staticText13.TabIndex = 2;
            this.staticText13.Text = "Fundo";
            // 
            // txtFundLand
            // 
            this.txtFundLand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFundLand.DataSourceInformation = null;
            this.txtFundLand.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            this.txtFundLand.Location = new System.Drawing.Point(199, 55);
            this.txtFundLand.Name = "txtFundLand";
            this.txtFundLand.Properties.AllowMouseWheel = false;
            this.txtFundLand.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFundLand.Properties.Appearance.Options.UseFont = true;
            this.txtFundLand.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFundLand.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtFundLand.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFundLand.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFundLand.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFundLand.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFundLand.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFundLand.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFundLand.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFundLand.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFundLand.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFundLand.Properties.AutoHeight = false;
            this.txtFundLand.Properties.DisplayFormat.FormatString = "n2";
            this.txtFundLand.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFundLand.Properties.EditFormat.FormatString = "n2";
            this.txtFundLand.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFundLand.Properties.Mask.EditMask = "n2";
            this.txtFundLand.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtFundLand.Size = new System.Drawing.Size(181, 17);
            this.txtFundLand.TabIndex = 7;
            // 
            // txtAreaTotal
            // 
            this.txtAreaTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAreaTotal.DataSourceInformation = null;
            this.txtAreaTotal.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            this.txtAreaTotal.Location = new System.Drawing.Point(199, 91);
            this.txtAreaTotal.Name = "txtAreaTotal";
            this.txtAreaTotal.Properties.AllowMouseWheel = false;
            this.txtAreaTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAreaTotal.Properties.Appearance.Options.UseFont = true;
            this.txtAreaTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAreaTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAreaTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAreaTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAreaTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAreaTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtAreaTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAreaTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAreaTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAreaTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAreaTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAreaTotal.Properties.AutoHeight = false;
            this.txtAreaTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtAreaTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAreaTotal.Properties.EditFormat.FormatString = "n2";
            this.txtAreaTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAreaTotal.Properties.Mask.EditMask = "n2";
            this.txtAreaTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAreaTotal.Size = new System.Drawing.Size(181, 17);
            this.txtAreaTotal.TabIndex = 9;
            // 
            // staticText11
            // 
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText11.LinkedTo = this.txtLeftLand;
            this.staticText11.Location = new System.Drawing.Point(6, 19);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(193, 17);
            this.staticText11.TabIndex = 0;
            this.staticText11.Text = "Lateral esquerda";
            // 
            // txtRightLand
            // 
            this.txtRightLand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRightLand.DataSourceInformation = null;
            this.txtRightLand.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            this.txtRightLand.Location = new System.Drawing.Point(199, 37);
            this.txtRightLand.Name = "txtRightLand";
            this.txtRightLand.Properties.AllowMouseWheel = false;
            this.txtRightLand.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRightLand.Properties.Appearance.Options.UseFont = true;
            this.txtRightLand.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRightLand.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRightLand.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRightLand.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRightLand.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRightLand.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRightLand.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRightLand.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRightLand.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRightLand.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRightLand.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRightLand.Properties.AutoHeight = false;
            this.txtRightLand.Properties.DisplayFormat.FormatString = "n2";
            this.txtRightLand.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRightLand.Properties.EditFormat.FormatString = "n2";
            this.txtRightLand.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRightLand.Properties.Mask.EditMask = "n2";
            this.txtRightLand.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtRightLand.Size = new System.Drawing.Size(181, 17);
            this.txtRightLand.TabIndex = 6;
            // 
            // staticText15
            // 
            this.staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText15.LinkedTo = this.txtAreaTotal;
            this.staticText15.Location = new System.Drawing.Point(6, 91);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(193, 17);
            this.staticText15.TabIndex = 5;
            this.staticText15.Text = "Área Total";
            // 
            // staticText12
            // 
            this.staticText12.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText12.LinkedTo = this.txtRightLand;
            this.staticText12.Location = new System.Drawing.Point(6, 37);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(193, 17);
            this.staticText12.TabIndex = 1;
            this.staticText12.Text = "Lateral direita";
            // 
            // txtFreightLand
            // 
            this.txtFreightLand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFreightLand.DataSourceInformation = null;
            this.txtFreightLand.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            this.txtFreightLand.Location = new System.Drawing.Point(199, 73);
            this.txtFreightLand.Name = "txtFreightLand";
            this.txtFreightLand.Properties.AllowMouseWheel = false;
            this.txtFreightLand.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFreightLand.Properties.Appearance.Options.UseFont = true;
            this.txtFreightLand.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFreightLand.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtFreightLand.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFreightLand.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFreightLand.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFreightLand.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFreightLand.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFreightLand.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFreightLand.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFreightLand.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFreightLand.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFreightLand.Properties.AutoHeight = false;
            this.txtFreightLand.Properties.DisplayFormat.FormatString = "n2";
            this.txtFreightLand.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFreightLand.Properties.EditFormat.FormatString = "n2";
            this.txtFreightLand.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFreightLand.Properties.Mask.EditMask = "n2";
            this.txtFreightLand.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtFreightLand.Size = new System.Drawing.Size(181, 17);
            this.txtFreightLand.TabIndex = 8;
            // 
            // staticText14
            // 
            this.staticText14.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText14.LinkedTo = this.txtFreightLand;
            this.staticText14.Location = new System.Drawing.Point(6, 73);
            this.staticText14.Name = "staticText14";
            this.staticText14.Size = new System.Drawing.Size(193, 17);
            this.staticText14.TabIndex = 3;
            this.staticText14.Text = "Frente";
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.gridProperties);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Size = new System.Drawing.Size(425, 257);
            this.tabPageProperties.Text = "Propriedades";
            // 
            // tabPageAddInfo
            // 
            this.tabPageAddInfo.Controls.Add(this.groupBox3);
            this.tabPageAddInfo.Controls.Add(this.groupBox2);
            this.tabPageAddInfo.Name = "tabPageAddInfo";
            this.tabPageAddInfo.Size = new System.Drawing.Size(425, 257);
            this.tabPageAddInfo.Text = "Inf. Adicionais";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.groupBox3.Controls.Add(this.txtOcrCodeName5);
            this.groupBox3.Controls.Add(this.txtOcrCode5);
            this.groupBox3.Controls.Add(this.txtOcrCodeName4);
            this.groupBox3.Controls.Add(this.txtOcrCode4);
            this.groupBox3.Controls.Add(this.txtOcrCodeName3);
            this.groupBox3.Controls.Add(this.txtOcrCode3);
            this.groupBox3.Controls.Add(this.txtOcrCodeName2);
            this.groupBox3.Controls.Add(this.txtOcrCode2);
            this.groupBox3.Controls.Add(this.txtOcrCodeName);
            this.groupBox3.Controls.Add(this.txtOcrCode);
            this.groupBox3.Controls.Add(this.lbOcrCode5);
            this.groupBox3.Controls.Add(this.lbOcrCode4);
            this.groupBox3.Controls.Add(this.lbOcrCode3);
            this.groupBox3.Controls.Add(this.lbOcrCode2);
            this.groupBox3.Controls.Add(this.lbOcrCode);
            this.groupBox3.Controls.Add(this.txtPrjName);
            this.groupBox3.Controls.Add(this.txtPrjCode);
            this.groupBox3.Controls.Add(this.lbProject);
            this.groupBox3.Location = new System.Drawing.Point(6, 72);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(378, 181);
            this.groupBox3.TabIndex = 116;
            this.groupBox3.TabStop = false;
            // 
            // txtOcrCodeName5
            // 
            this.txtOcrCodeName5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.txtOcrCodeName5.DataSourceInformation = null;
            this.txtOcrCodeName5.Location = new System.Drawing.Point(180, 110);
            this.txtOcrCodeName5.Name = "txtOcrCodeName5";
            this.txtOcrCodeName5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName5.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName5.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName5.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName5.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName5.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName5.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AutoHeight = false;
            this.txtOcrCodeName5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName5.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName5.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName5.Size = new System.Drawing.Size(178, 17);
            this.txtOcrCodeName5.TabIndex = 131;
            // 
            // txtOcrCode5
            // 
            this.txtOcrCode5.DataSourceInformation = null;
            this.txtOcrCode5.Location = new System.Drawing.Point(101, 110);
            this.txtOcrCode5.Name = "txtOcrCode5";
            this.txtOcrCode5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode5.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode5.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode5.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode5.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode5.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode5.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode5.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode5.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode5.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode5.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode5.Properties.AutoHeight = false;
            this.txtOcrCode5.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode5.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode5.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode5.TabIndex = 130;
            // 
            // txtOcrCodeName4
            // 
            this.txtOcrCodeName4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.txtOcrCodeName4.DataSourceInformation = null;
            this.txtOcrCodeName4.Location = new System.Drawing.Point(180, 92);
            this.txtOcrCodeName4.Name = "txtOcrCodeName4";
            this.txtOcrCodeName4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName4.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName4.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName4.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName4.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName4.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName4.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AutoHeight = false;
            this.txtOcrCodeName4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName4.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName4.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName4.Size = new System.Drawing.Size(178, 17);
            this.txtOcrCodeName4.TabIndex = 129;
            // 
            // txtOcrCode4
            // 
            this.txtOcrCode4.DataSourceInformation = null;
            this.txtOcrCode4.Location = new System.Drawing.Point(101, 92);
            this.txtOcrCode4.Name = "txtOcrCode4";
            this.txtOcrCode4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode4.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode4.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode4.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode4.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode4.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode4.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode4.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode4.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode4.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode4.Properties.AutoHeight = false;
            this.txtOcrCode4.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode4.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode4.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode4.TabIndex = 127;
            // 
            // txtOcrCodeName3
            // 
            this.txtOcrCodeName3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.txtOcrCodeName3.DataSourceInformation = null;
            this.txtOcrCodeName3.Location = new System.Drawing.Point(180, 74);
            this.txtOcrCodeName3.Name = "txtOcrCodeName3";
            this.txtOcrCodeName3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName3.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName3.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName3.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName3.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AutoHeight = false;
            this.txtOcrCodeName3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName3.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName3.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName3.Size = new System.Drawing.Size(178, 17);
            this.txtOcrCodeName3.TabIndex = 126;
            // 
            // txtOcrCode3
            // 
            this.txtOcrCode3.DataSourceInformation = null;
            this.txtOcrCode3.Location = new System.Drawing.Point(101, 74);
            this.txtOcrCode3.Name = "txtOcrCode3";
            this.txtOcrCode3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode3.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode3.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode3.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode3.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode3.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode3.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode3.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode3.Properties.AutoHeight = false;
            this.txtOcrCode3.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode3.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode3.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode3.TabIndex = 123;
            // 
            // txtOcrCodeName2
            // 
            this.txtOcrCodeName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.txtOcrCodeName2.DataSourceInformation = null;
            this.txtOcrCodeName2.Location = new System.Drawing.Point(180, 56);
            this.txtOcrCodeName2.Name = "txtOcrCodeName2";
            this.txtOcrCodeName2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName2.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName2.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName2.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName2.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AutoHeight = false;
            this.txtOcrCodeName2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName2.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName2.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName2.Size = new System.Drawing.Size(178, 17);
            this.txtOcrCodeName2.TabIndex = 121;
            // 
            // txtOcrCode2
            // 
            this.txtOcrCode2.DataSourceInformation = null;
            this.txtOcrCode2.Location = new System.Drawing.Point(101, 56);
            this.txtOcrCode2.Name = "txtOcrCode2";
            this.txtOcrCode2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode2.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode2.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode2.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode2.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode2.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode2.Properties.AutoHeight = false;
            this.txtOcrCode2.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode2.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode2.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode2.TabIndex = 119;
            // 
            // txtOcrCodeName
            // 
            this.txtOcrCodeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.txtOcrCodeName.DataSourceInformation = null;
            this.txtOcrCodeName.Location = new System.Drawing.Point(180, 38);
            this.txtOcrCodeName.Name = "txtOcrCodeName";
            this.txtOcrCodeName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AutoHeight = false;
            this.txtOcrCodeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName.Size = new System.Drawing.Size(178, 17);
            this.txtOcrCodeName.TabIndex = 118;
            // 
            // txtOcrCode
            // 
            this.txtOcrCode.DataSourceInformation = null;
            this.txtOcrCode.Location = new System.Drawing.Point(101, 38);
            this.txtOcrCode.Name = "txtOcrCode";
            this.txtOcrCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode.Properties.AutoHeight = false;
            this.txtOcrCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode.TabIndex = 117;
            // 
            // lbOcrCode5
            // 
            this.lbOcrCode5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbOcrCode5.LinkedTo = this.txtOcrCode5;
            this.lbOcrCode5.Location = new System.Drawing.Point(13, 110);
            this.lbOcrCode5.Name = "lbOcrCode5";
            this.lbOcrCode5.Size = new System.Drawing.Size(88, 17);
            this.lbOcrCode5.TabIndex = 128;
            this.lbOcrCode5.Text = "Dimensão 5";
            // 
            // lbOcrCode4
            // 
            this.lbOcrCode4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbOcrCode4.LinkedTo = this.txtOcrCode4;
            this.lbOcrCode4.Location = new System.Drawing.Point(13, 92);
            this.lbOcrCode4.Name = "lbOcrCode4";
            this.lbOcrCode4.Size = new System.Drawing.Size(88, 17);
            this.lbOcrCode4.TabIndex = 125;
            this.lbOcrCode4.Text = "Dimensão 4";
            // 
            // lbOcrCode3
            // 
            this.lbOcrCode3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbOcrCode3.LinkedTo = this.txtOcrCode3;
            this.lbOcrCode3.Location = new System.Drawing.Point(13, 74);
            this.lbOcrCode3.Name = "lbOcrCode3";
            this.lbOcrCode3.Size = new System.Drawing.Size(88, 17);
            this.lbOcrCode3.TabIndex = 124;
            this.lbOcrCode3.Text = "Dimensão 3";
            // 
            // lbOcrCode2
            // 
            this.lbOcrCode2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbOcrCode2.LinkedTo = this.txtOcrCode2;
            this.lbOcrCode2.Location = new System.Drawing.Point(13, 56);
            this.lbOcrCode2.Name = "lbOcrCode2";
            this.lbOcrCode2.Size = new System.Drawing.Size(88, 17);
            this.lbOcrCode2.TabIndex = 122;
            this.lbOcrCode2.Text = "Dimensão 2";
            // 
            // lbOcrCode
            // 
            this.lbOcrCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbOcrCode.LinkedTo = this.txtOcrCode;
            this.lbOcrCode.Location = new System.Drawing.Point(13, 38);
            this.lbOcrCode.Name = "lbOcrCode";
            this.lbOcrCode.Size = new System.Drawing.Size(88, 17);
            this.lbOcrCode.TabIndex = 120;
            this.lbOcrCode.Text = "Dimensão 1";
            // 
            // txtPrjName
            // 
            this.txtPrjName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.txtPrjName.DataSourceInformation = null;
            this.txtPrjName.Location = new System.Drawing.Point(180, 20);
            this.txtPrjName.Name = "txtPrjName";
            this.txtPrjName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjName.Properties.Appearance.Options.UseFont = true;
            this.txtPrjName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPrjName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AutoHeight = false;
            this.txtPrjName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPrjName.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Properties.EditFormat.FormatString = "f0";
            this.txtPrjName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Size = new System.Drawing.Size(178, 17);
            this.txtPrjName.TabIndex = 116;
            // 
            // txtPrjCode
            // 
            this.txtPrjCode.DataSourceInformation = null;
            this.txtPrjCode.Location = new System.Drawing.Point(101, 20);
            this.txtPrjCode.Name = "txtPrjCode";
            this.txtPrjCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjCode.Properties.Appearance.Options.UseFont = true;
            this.txtPrjCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AutoHeight = false;
            this.txtPrjCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Properties.EditFormat.FormatString = "f0";
            this.txtPrjCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Size = new System.Drawing.Size(78, 17);
            this.txtPrjCode.TabIndex = 114;
            // 
            // lbProject
            // 
            this.lbProject.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbProject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lbProject.LinkedTo = this.txtPrjCode;
            this.lbProject.Location = new System.Drawing.Point(13, 20);
            this.lbProject.Name = "lbProject";
            this.lbProject.Size = new System.Drawing.Size(88, 17);
            this.lbProject.TabIndex = 115;
            this.lbProject.Text = "Projeto";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Top)));
            this.groupBox2.Controls.Add(this.txtCondominiumFee);
            this.groupBox2.Controls.Add(this.lbCondominiumFee);
            this.groupBox2.Controls.Add(this.txtCommonCharges);
            this.groupBox2.Controls.Add(this.lbCommonCharges);
            this.groupBox2.Controls.Add(this.txtWeight);
            this.groupBox2.Controls.Add(this.lbWeight);
            this.groupBox2.Controls.Add(this.txtCalculationFactor);
            this.groupBox2.Controls.Add(this.lbCalculationFactor);
            this.groupBox2.Location = new System.Drawing.Point(6, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(380, 70);
            this.groupBox2.TabIndex = 115;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Fator de Cálculo";
            // 
            // txtCondominiumFee
            // 
            this.txtCondominiumFee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCondominiumFee.DataSourceInformation = null;
            this.txtCondominiumFee.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtCondominiumFee.DecimalPlaces = 6;
            this.txtCondominiumFee.Location = new System.Drawing.Point(280, 38);
            this.txtCondominiumFee.Name = "txtCondominiumFee";
            this.txtCondominiumFee.Properties.AllowMouseWheel = false;
            this.txtCondominiumFee.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCondominiumFee.Properties.Appearance.Options.UseFont = true;
            this.txtCondominiumFee.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCondominiumFee.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCondominiumFee.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCondominiumFee.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCondominiumFee.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCondominiumFee.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCondominiumFee.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCondominiumFee.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCondominiumFee.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCondominiumFee.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCondominiumFee.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCondominiumFee.Properties.AutoHeight = false;
            this.txtCondominiumFee.Properties.DisplayFormat.FormatString = "n6";
            this.txtCondominiumFee.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCondominiumFee.Properties.EditFormat.FormatString = "n6";
            this.txtCondominiumFee.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCondominiumFee.Properties.Mask.EditMask = "n6";
            this.txtCondominiumFee.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCondominiumFee.Size = new System.Drawing.Size(78, 17);
            this.txtCondominiumFee.TabIndex = 109;
            // 
            // lbCondominiumFee
            // 
            this.lbCondominiumFee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCondominiumFee.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbCondominiumFee.LinkedTo = this.txtCondominiumFee;
            this.lbCondominiumFee.Location = new System.Drawing.Point(164, 38);
            this.lbCondominiumFee.Name = "lbCondominiumFee";
            this.lbCondominiumFee.Size = new System.Drawing.Size(116, 17);
            this.lbCondominiumFee.TabIndex = 110;
            this.lbCondominiumFee.Text = "Taxa de Condomínio";
            // 
            // txtCommonCharges
            // 
            this.txtCommonCharges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCommonCharges.DataSourceInformation = null;
            this.txtCommonCharges.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtCommonCharges.DecimalPlaces = 6;
            this.txtCommonCharges.Location = new System.Drawing.Point(280, 20);
            this.txtCommonCharges.Name = "txtCommonCharges";
            this.txtCommonCharges.Properties.AllowMouseWheel = false;
            this.txtCommonCharges.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCommonCharges.Properties.Appearance.Options.UseFont = true;
            this.txtCommonCharges.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCommonCharges.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCommonCharges.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCommonCharges.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCommonCharges.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCommonCharges.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCommonCharges.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCommonCharges.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCommonCharges.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCommonCharges.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCommonCharges.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCommonCharges.Properties.AutoHeight = false;
            this.txtCommonCharges.Properties.DisplayFormat.FormatString = "n6";
            this.txtCommonCharges.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCommonCharges.Properties.EditFormat.FormatString = "n6";
            this.txtCommonCharges.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCommonCharges.Properties.Mask.EditMask = "n6";
            this.txtCommonCharges.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCommonCharges.Size = new System.Drawing.Size(78, 17);
            this.txtCommonCharges.TabIndex = 107;
            // 
            // lbCommonCharges
            // 
            this.lbCommonCharges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCommonCharges.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbCommonCharges.LinkedTo = this.txtCommonCharges;
            this.lbCommonCharges.Location = new System.Drawing.Point(164, 20);
            this.lbCommonCharges.Name = "lbCommonCharges";
            this.lbCommonCharges.Size = new System.Drawing.Size(116, 17);
            this.lbCommonCharges.TabIndex = 108;
            this.lbCommonCharges.Text = "Encargos Comuns";
            // 
            // txtWeight
            // 
            this.txtWeight.DataSourceInformation = null;
            this.txtWeight.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtWeight.DecimalPlaces = 6;
            this.txtWeight.Location = new System.Drawing.Point(55, 38);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Properties.AllowMouseWheel = false;
            this.txtWeight.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtWeight.Properties.Appearance.Options.UseFont = true;
            this.txtWeight.Properties.Appearance.Options.UseTextOptions = true;
            this.txtWeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtWeight.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtWeight.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtWeight.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtWeight.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtWeight.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtWeight.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtWeight.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtWeight.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtWeight.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtWeight.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtWeight.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtWeight.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtWeight.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtWeight.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtWeight.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtWeight.Properties.AutoHeight = false;
            this.txtWeight.Properties.DisplayFormat.FormatString = "n6";
            this.txtWeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWeight.Properties.EditFormat.FormatString = "n6";
            this.txtWeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWeight.Properties.Mask.EditMask = "n6";
            this.txtWeight.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtWeight.Size = new System.Drawing.Size(78, 17);
            this.txtWeight.TabIndex = 105;
            // 
            // lbWeight
            // 
            this.lbWeight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbWeight.LinkedTo = this.txtWeight;
            this.lbWeight.Location = new System.Drawing.Point(13, 38);
            this.lbWeight.Name = "lbWeight";
            this.lbWeight.Size = new System.Drawing.Size(42, 17);
            this.lbWeight.TabIndex = 106;
            this.lbWeight.Text = "Peso";
            // 
            // txtCalculationFactor
            // 
            this.txtCalculationFactor.DataSourceInformation = null;
            this.txtCalculationFactor.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtCalculationFactor.DecimalPlaces = 6;
            this.txtCalculationFactor.Location = new System.Drawing.Point(55, 20);
            this.txtCalculationFactor.Name = "txtCalculationFactor";
            this.txtCalculationFactor.Properties.AllowMouseWheel = false;
            this.txtCalculationFactor.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCalculationFactor.Properties.Appearance.Options.UseFont = true;
            this.txtCalculationFactor.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCalculationFactor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCalculationFactor.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCalculationFactor.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCalculationFactor.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCalculationFactor.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCalculationFactor.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCalculationFactor.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCalculationFactor.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCalculationFactor.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCalculationFactor.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCalculationFactor.Properties.AutoHeight = false;
            this.txtCalculationFactor.Properties.DisplayFormat.FormatString = "n6";
            this.txtCalculationFactor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCalculationFactor.Properties.EditFormat.FormatString = "n6";
            this.txtCalculationFactor.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCalculationFactor.Properties.Mask.EditMask = "n6";
            this.txtCalculationFactor.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCalculationFactor.Size = new System.Drawing.Size(78, 17);
            this.txtCalculationFactor.TabIndex = 101;
            // 
            // lbCalculationFactor
            // 
            this.lbCalculationFactor.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbCalculationFactor.LinkedTo = this.txtCalculationFactor;
            this.lbCalculationFactor.Location = new System.Drawing.Point(13, 20);
            this.lbCalculationFactor.Name = "lbCalculationFactor";
            this.lbCalculationFactor.Size = new System.Drawing.Size(42, 17);
            this.lbCalculationFactor.TabIndex = 104;
            this.lbCalculationFactor.Text = "CRD";
            // 
            // tabPageOwner
            // 
            this.tabPageOwner.Controls.Add(this.btnActive);
            this.tabPageOwner.Controls.Add(this.gridPeriod);
            this.tabPageOwner.Controls.Add(this.btnUpdatePeriod);
            this.tabPageOwner.Controls.Add(this.btnAddPeriod);
            this.tabPageOwner.Name = "tabPageOwner";
            this.tabPageOwner.Size = new System.Drawing.Size(425, 257);
            this.tabPageOwner.Text = "Proprietário";
            // 
            // btnActive
            // 
            this.btnActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnActive.Location = new System.Drawing.Point(3, 231);
            this.btnActive.Name = "btnActive";
            this.btnActive.Size = new System.Drawing.Size(75, 23);
            this.btnActive.TabIndex = 12;
            this.btnActive.Text = "Ativar";
            this.btnActive.Click += new System.EventHandler(this.btnActive_Click);
            // 
            // btnUpdatePeriod
            // 
            this.btnUpdatePeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdatePeriod.Location = new System.Drawing.Point(275, 231);
            this.btnUpdatePeriod.Name = "btnUpdatePeriod";
            this.btnUpdatePeriod.Size = new System.Drawing.Size(114, 23);
            this.btnUpdatePeriod.TabIndex = 11;
            this.btnUpdatePeriod.Text = "Atualizar Período";
            this.btnUpdatePeriod.Click += new System.EventHandler(this.btnUpdatePeriod_Click);
            // 
            // btnAddPeriod
            // 
            this.btnAddPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddPeriod.Location = new System.Drawing.Point(155, 231);
            this.btnAddPeriod.Name = "btnAddPeriod";
            this.btnAddPeriod.Size = new System.Drawing.Size(114, 23);
            this.btnAddPeriod.TabIndex = 10;
            this.btnAddPeriod.Text = "Adicionar Período";
            this.btnAddPeriod.Click += new System.EventHandler(this.btnAddPeriod_Click);
            // 
            // btnBlock
            // 
            this.btnBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBlock.Location = new System.Drawing.Point(1, 354);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(127, 23);
            this.btnBlock.TabIndex = 17;
            this.btnBlock.Text = "Bloquear/Desbloquear";
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(473, 354);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 16;
            this.btnRemove.Text = "Remover";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(392, 354);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "Salvar";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // treeViewProductsUnit
            // 
            this.treeViewProductsUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewProductsUnit.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.treeViewProductsUnit.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.treeViewProductsUnit.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeViewProductsUnit.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeViewProductsUnit.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.treeViewProductsUnit.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.treeViewProductsUnit.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeViewProductsUnit.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeViewProductsUnit.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.treeViewProductsUnit.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.treeViewProductsUnit.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeViewProductsUnit.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeViewProductsUnit.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.treeViewProductsUnit.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.treeViewProductsUnit.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeViewProductsUnit.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeViewProductsUnit.ContextMenuStrip = this.contextMenu1;
            this.treeViewProductsUnit.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewProductsUnit.Location = new System.Drawing.Point(0, 1);
            this.treeViewProductsUnit.Name = "treeViewProductsUnit";
            this.treeViewProductsUnit.OptionsBehavior.Editable = false;
            this.treeViewProductsUnit.OptionsView.AutoWidth = false;
            this.treeViewProductsUnit.Size = new System.Drawing.Size(548, 347);
            this.treeViewProductsUnit.TabIndex = 0;
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemNew,
            this.menuItemSave,
            this.menuItemRemove,
            this.menuItemBlock});
            this.contextMenu1.Name = "contextMenu1";
            this.contextMenu1.Size = new System.Drawing.Size(193, 92);
            // 
            // menuItemNew
            // 
            this.menuItemNew.Image = global::ContractOne.UI.Properties.Resources.form_list_new;
            this.menuItemNew.Name = "menuItemNew";
            this.menuItemNew.Size = new System.Drawing.Size(192, 22);
            this.menuItemNew.Text = "Novo";
            // 
            // menuItemSave
            // 
            this.menuItemSave.Image = global::ContractOne.UI.Properties.Resources._1462483692_EditDocument;
            this.menuItemSave.Name = "menuItemSave";
            this.menuItemSave.Size = new System.Drawing.Size(192, 22);
            this.menuItemSave.Text = "Salvar";
            // 
            // menuItemRemove
            // 
            this.menuItemRemove.Image = global::ContractOne.UI.Properties.Resources.Actions_document_close_icon;
            this.menuItemRemove.Name = "menuItemRemove";
            this.menuItemRemove.Size = new System.Drawing.Size(192, 22);
            this.menuItemRemove.Text = "Remover";
            // 
            // menuItemBlock
            // 
            this.menuItemBlock.Image = global::ContractOne.UI.Properties.Resources.block_icon_16x16;
            this.menuItemBlock.Name = "menuItemBlock";
            this.menuItemBlock.Size = new System.Drawing.Size(192, 22);
            this.menuItemBlock.Text = "Bloquear/Desbloquear";
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(311, 354);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 14;
            this.btnNew.Text = "Novo";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // ProductUnitForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 444);
            this.Controls.Add(this.spliContainerTreeView);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "ProductUnitForm";
            this.Text = "Cadastro de Produtos";
            ((System.ComponentModel.ISupportInitialize)(this.viewOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBeneficiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupActDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupActId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdTypeDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdTypeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerTreeView.Panel1)).EndInit();
            this.spliContainerTreeView.Panel1.ResumeLayout(false);
            this.spliContainerTreeView.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerTreeView.Panel2)).EndInit();
            this.spliContainerTreeView.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerTreeView)).EndInit();
            this.spliContainerTreeView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboLevelTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateCreate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateCreate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlace.Properties)).EndInit();
            this.tabPageArea.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftLand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFundLand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRightLand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightLand.Properties)).EndInit();
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageAddInfo.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCondominiumFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommonCharges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalculationFactor.Properties)).EndInit();
            this.tabPageOwner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewProductsUnit)).EndInit();
            this.contextMenu1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
