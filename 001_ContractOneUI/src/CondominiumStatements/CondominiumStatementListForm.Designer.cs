namespace ContractOne.UI.CondominiumStatements
{
    partial class CondominiumStatementListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CondominiumStatementListForm));
            this.spliContainerSaleReportSideNav = new Obberel.UI.SpliContainer();
            this.navBarControlSaleReport = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupExtraCost = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemActives = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCloseds = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemCleanFilters = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemExpandAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCollapseAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupExtraCostAdm = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAdd = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemView = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemRemove = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemReactivate = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemClose = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemImportSheet = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemImportFormattedQuery = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemImportFormattedQuerySheet = new DevExpress.XtraNavBar.NavBarItem();
            this.spliContainerSaleReportFilters = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtUndertaking = new Obberel.UI.EditText();
            this.txtUndertakingName = new Obberel.UI.EditTextButton();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.gridCost = new Obberel.UI.DataGrid();
            this.viewCost = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel1)).BeginInit();
            this.spliContainerSaleReportSideNav.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel2)).BeginInit();
            this.spliContainerSaleReportSideNav.Panel2.SuspendLayout();
            this.spliContainerSaleReportSideNav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel1)).BeginInit();
            this.spliContainerSaleReportFilters.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel2)).BeginInit();
            this.spliContainerSaleReportFilters.Panel2.SuspendLayout();
            this.spliContainerSaleReportFilters.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertaking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertakingName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCost)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainerSaleReportSideNav
            // 
            this.spliContainerSaleReportSideNav.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainerSaleReportSideNav.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerSaleReportSideNav.Location = new System.Drawing.Point(8, 4);
            this.spliContainerSaleReportSideNav.Name = "spliContainerSaleReportSideNav";
            this.spliContainerSaleReportSideNav.Panel1.Controls.Add(this.navBarControlSaleReport);
            this.spliContainerSaleReportSideNav.Panel1.Text = "Panel1";
            this.spliContainerSaleReportSideNav.Panel2.Controls.Add(this.spliContainerSaleReportFilters);
            this.spliContainerSaleReportSideNav.Panel2.Text = "Panel2";
            this.spliContainerSaleReportSideNav.Size = new System.Drawing.Size(780, 415);
            this.spliContainerSaleReportSideNav.SplitterPosition = 164;
            this.spliContainerSaleReportSideNav.TabIndex = 2;
            this.spliContainerSaleReportSideNav.Text = "spliContainer1";
            // 
            // navBarControlSaleReport
            // 
            this.navBarControlSaleReport.ActiveGroup = this.navBarGroupExtraCostAdm;
            this.navBarControlSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControlSaleReport.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupExtraCost,
            this.navBarGroupExtraCostAdm});
            this.navBarControlSaleReport.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemAdd,
            this.navBarItemView,
            this.navBarItemEdit,
            this.navBarItemCleanFilters,
            this.navBarItemExpandAll,
            this.navBarItemCollapseAll,
            this.navBarSeparatorItem1,
            this.navBarItemAll,
            this.navBarItemActives,
            this.navBarItemCloseds,
            this.navBarItemClose,
            this.navBarItemReactivate,
            this.navBarSeparatorItem2,
            this.navBarSeparatorItem3,
            this.navBarItemImportSheet,
            this.navBarItemRemove,
            this.navBarItemImportFormattedQuerySheet,
            this.navBarItemImportFormattedQuery});
            this.navBarControlSaleReport.Location = new System.Drawing.Point(0, 0);
            this.navBarControlSaleReport.Name = "navBarControlSaleReport";
            this.navBarControlSaleReport.OptionsNavPane.ExpandedWidth = 164;
            this.navBarControlSaleReport.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlSaleReport.Size = new System.Drawing.Size(164, 415);
            this.navBarControlSaleReport.TabIndex = 0;
            this.navBarControlSaleReport.Text = "navBarControl1";
            // 
            // navBarGroupExtraCost
            // 
            this.navBarGroupExtraCost.Caption = "Demonstrativo Condomínio";
            this.navBarGroupExtraCost.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupExtraCost.ImageOptions.LargeImage")));
            this.navBarGroupExtraCost.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupExtraCost.ImageOptions.SmallImage")));
            this.navBarGroupExtraCost.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemActives),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCloseds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilters),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemExpandAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCollapseAll)});
            this.navBarGroupExtraCost.Name = "navBarGroupExtraCost";
            // 
            // navBarItemAll
            // 
            this.navBarItemAll.Caption = "Todos";
            this.navBarItemAll.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_all;
            this.navBarItemAll.Name = "navBarItemAll";
            // 
            // navBarItemActives
            // 
            this.navBarItemActives.Caption = "Ativos";
            this.navBarItemActives.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            this.navBarItemActives.Name = "navBarItemActives";
            // 
            // navBarItemCloseds
            // 
            this.navBarItemCloseds.Caption = "Encerrados";
            this.navBarItemCloseds.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.status_offline;
            this.navBarItemCloseds.Name = "navBarItemCloseds";
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemCleanFilters
            // 
            this.navBarItemCleanFilters.Caption = "Limpar Filtros";
            this.navBarItemCleanFilters.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilters.ImageOptions.LargeImage")));
            this.navBarItemCleanFilters.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilters.ImageOptions.SmallImage")));
            this.navBarItemCleanFilters.Name = "navBarItemCleanFilters";
            // 
            // navBarItemExpandAll
            // 
            this.navBarItemExpandAll.Caption = "Expandir";
            this.navBarItemExpandAll.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemExpandAll.ImageOptions.LargeImage")));
            this.navBarItemExpandAll.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemExpandAll.ImageOptions.SmallImage")));
            this.navBarItemExpandAll.Name = "navBarItemExpandAll";
            // 
            // navBarItemCollapseAll
            // 
            this.navBarItemCollapseAll.Caption = "Recolher";
            this.navBarItemCollapseAll.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCollapseAll.ImageOptions.LargeImage")));
            this.navBarItemCollapseAll.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCollapseAll.ImageOptions.SmallImage")));
            this.navBarItemCollapseAll.Name = "navBarItemCollapseAll";
            // 
            // navBarGroupExtraCostAdm
            // 
            this.navBarGroupExtraCostAdm.Caption = "Assist. Demo. Condomínio";
            this.navBarGroupExtraCostAdm.Expanded = true;
            this.navBarGroupExtraCostAdm.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarGroupExtraCostAdm.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupExtraCostAdm.ImageOptions.SmallImage")));
            this.navBarGroupExtraCostAdm.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdd),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemView),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRemove),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReactivate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemClose),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemImportSheet),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemImportFormattedQuery)});
            this.navBarGroupExtraCostAdm.Name = "navBarGroupExtraCostAdm";
            // 
            // navBarItemAdd
            // 
            this.navBarItemAdd.Caption = "Novo";
            this.navBarItemAdd.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            this.navBarItemAdd.Name = "navBarItemAdd";
            // 
            // navBarItemView
            // 
            this.navBarItemView.Caption = "Visualizar";
            this.navBarItemView.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
            this.navBarItemView.Name = "navBarItemView";
            // 
            // navBarItemEdit
            // 
            this.navBarItemEdit.Caption = "Editar";
            this.navBarItemEdit.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
            this.navBarItemEdit.Name = "navBarItemEdit";
            // 
            // navBarItemRemove
            // 
            this.navBarItemRemove.Caption = "Remover";
            this.navBarItemRemove.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640401_document_delete1;
            this.navBarItemRemove.Name = "navBarItemRemove";
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarItemReactivate
            // 
            this.navBarItemReactivate.Caption = "Reativar";
            this.navBarItemReactivate.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemReactivate.ImageOptions.SmallImage")));
            this.navBarItemReactivate.Name = "navBarItemReactivate";
            // 
            // navBarItemClose
            // 
            this.navBarItemClose.Caption = "Encerrar";
            this.navBarItemClose.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemClose.ImageOptions.SmallImage")));
            this.navBarItemClose.Name = "navBarItemClose";
            // 
            // navBarSeparatorItem3
            // 
            this.navBarSeparatorItem3.CanDrag = false;
            this.navBarSeparatorItem3.Enabled = false;
            this.navBarSeparatorItem3.Hint = null;
            this.navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            // 
            // navBarItemImportSheet
            // 
            this.navBarItemImportSheet.Caption = "Importar";
            this.navBarItemImportSheet.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheet.ImageOptions.SmallImage")));
            this.navBarItemImportSheet.Name = "navBarItemImportSheet";
            // 
            // navBarItemImportFormattedQuery
            // 
            this.navBarItemImportFormattedQuery.Caption = "Consulta Formatada";
            this.navBarItemImportFormattedQuery.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportFormattedQuery.ImageOptions.LargeImage")));
            this.navBarItemImportFormattedQuery.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportFormattedQuery.ImageOptions.SmallImage")));
            this.navBarItemImportFormattedQuery.Name = "navBarItemImportFormattedQuery";
            // 
            // navBarItemImportFormattedQuerySheet
            // 
            this.navBarItemImportFormattedQuerySheet.Caption = "Importar Consulta Formatada";
            this.navBarItemImportFormattedQuerySheet.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportFormattedQuerySheet.ImageOptions.LargeImage")));
            this.navBarItemImportFormattedQuerySheet.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportFormattedQuerySheet.ImageOptions.SmallImage")));
            this.navBarItemImportFormattedQuerySheet.Name = "navBarItemImportFormattedQuerySheet";
            // 
            // spliContainerSaleReportFilters
            // 
            this.spliContainerSaleReportFilters.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerSaleReportFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerSaleReportFilters.Horizontal = false;
            this.spliContainerSaleReportFilters.Location = new System.Drawing.Point(0, 0);
            this.spliContainerSaleReportFilters.Name = "spliContainerSaleReportFilters";
            this.spliContainerSaleReportFilters.Panel1.Controls.Add(this.groupBox1);
            this.spliContainerSaleReportFilters.Panel1.Text = "Panel1";
            this.spliContainerSaleReportFilters.Panel2.Controls.Add(this.gridCost);
            this.spliContainerSaleReportFilters.Panel2.Text = "Panel2";
            this.spliContainerSaleReportFilters.Size = new System.Drawing.Size(610, 415);
            this.spliContainerSaleReportFilters.SplitterPosition = 71;
            this.spliContainerSaleReportFilters.TabIndex = 0;
            this.spliContainerSaleReportFilters.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Controls.Add(this.txtUndertaking);
            this.groupBox1.Controls.Add(this.txtUndertakingName);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Location = new System.Drawing.Point(3, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(604, 68);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.txtUndertaking;
            this.staticText2.Location = new System.Drawing.Point(6, 14);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(105, 17);
            this.staticText2.TabIndex = 202;
            this.staticText2.Text = "Empreendimento";
            // 
            // txtUndertaking
            // 
            this.txtUndertaking.DataSourceInformation = null;
            this.txtUndertaking.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtUndertaking.Location = new System.Drawing.Point(111, 14);
            this.txtUndertaking.Name = "txtUndertaking";
            this.txtUndertaking.Properties.AllowMouseWheel = false;
            this.txtUndertaking.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUndertaking.Properties.Appearance.Options.UseFont = true;
            this.txtUndertaking.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUndertaking.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUndertaking.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertaking.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUndertaking.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUndertaking.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtUndertaking.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUndertaking.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUndertaking.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertaking.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUndertaking.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUndertaking.Properties.AutoHeight = false;
            this.txtUndertaking.Properties.DisplayFormat.FormatString = "f0";
            this.txtUndertaking.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertaking.Properties.EditFormat.FormatString = "f0";
            this.txtUndertaking.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertaking.Properties.Mask.EditMask = "f0";
            this.txtUndertaking.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtUndertaking.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtUndertaking.Properties.MaskSettings.Set("mask", "f0");
            this.txtUndertaking.Size = new System.Drawing.Size(83, 17);
            this.txtUndertaking.TabIndex = 200;
            // 
            // txtUndertakingName
            // 
            this.txtUndertakingName.DataSourceInformation = null;
            this.txtUndertakingName.Location = new System.Drawing.Point(196, 14);
            this.txtUndertakingName.Name = "txtUndertakingName";
            this.txtUndertakingName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUndertakingName.Properties.Appearance.Options.UseFont = true;
            this.txtUndertakingName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertakingName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUndertakingName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUndertakingName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtUndertakingName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUndertakingName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUndertakingName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertakingName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUndertakingName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUndertakingName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AutoHeight = false;
            this.txtUndertakingName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUndertakingName.Properties.DisplayFormat.FormatString = "f0";
            this.txtUndertakingName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertakingName.Properties.EditFormat.FormatString = "f0";
            this.txtUndertakingName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertakingName.Size = new System.Drawing.Size(266, 17);
            this.txtUndertakingName.TabIndex = 201;
            // 
            // staticText1
            // 
            this.staticText1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText1.LinkedTo = this.txtStartDate;
            this.staticText1.Location = new System.Drawing.Point(6, 32);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(105, 20);
            this.staticText1.TabIndex = 199;
            this.staticText1.Text = "Período Referência";
            // 
            // txtStartDate
            // 
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(111, 32);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtStartDate.Size = new System.Drawing.Size(150, 20);
            this.txtStartDate.TabIndex = 196;
            // 
            // txtEndDate
            // 
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(299, 32);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtEndDate.Size = new System.Drawing.Size(163, 20);
            this.txtEndDate.TabIndex = 197;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(267, 32);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(32, 20);
            this.lblEndDate.TabIndex = 198;
            this.lblEndDate.Text = "até";
            // 
            // gridCost
            // 
            this.gridCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCost.DontSavePosition = false;
            this.gridCost.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridCost.Location = new System.Drawing.Point(0, 0);
            this.gridCost.MainView = this.viewCost;
            this.gridCost.Name = "gridCost";
            this.gridCost.Size = new System.Drawing.Size(610, 338);
            this.gridCost.TabIndex = 0;
            this.gridCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCost});
            // 
            // viewCost
            // 
            this.viewCost.GridControl = this.gridCost;
            this.viewCost.Name = "viewCost";
            this.viewCost.OptionsView.ColumnAutoWidth = false;
            this.viewCost.OptionsView.ShowDetailButtons = false;
            this.viewCost.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(8, 436);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // CondominiumStatementListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 469);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.spliContainerSaleReportSideNav);
            this.IconOptions.ShowIcon = false;
            this.Name = "CondominiumStatementListForm";
            this.Text = "Demonstrativo de Condomínio";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel1)).EndInit();
            this.spliContainerSaleReportSideNav.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel2)).EndInit();
            this.spliContainerSaleReportSideNav.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav)).EndInit();
            this.spliContainerSaleReportSideNav.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel1)).EndInit();
            this.spliContainerSaleReportFilters.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel2)).EndInit();
            this.spliContainerSaleReportFilters.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters)).EndInit();
            this.spliContainerSaleReportFilters.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertaking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertakingName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCost)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.SpliContainer spliContainerSaleReportSideNav;
        private DevExpress.XtraNavBar.NavBarControl navBarControlSaleReport;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupExtraCost;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemActives;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCloseds;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilters;
        private DevExpress.XtraNavBar.NavBarItem navBarItemExpandAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCollapseAll;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupExtraCostAdm;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAdd;
        private DevExpress.XtraNavBar.NavBarItem navBarItemView;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEdit;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReactivate;
        private DevExpress.XtraNavBar.NavBarItem navBarItemClose;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemImportSheet;
        private Obberel.UI.SpliContainer spliContainerSaleReportFilters;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.DataGrid gridCost;
        private DevExpress.XtraGrid.Views.Grid.GridView viewCost;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRemove;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText2;
        public Obberel.UI.EditText txtUndertaking;
        public Obberel.UI.EditTextButton txtUndertakingName;
        private DevExpress.XtraNavBar.NavBarItem navBarItemImportFormattedQuerySheet;
        private DevExpress.XtraNavBar.NavBarItem navBarItemImportFormattedQuery;
    }
}
