namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
	partial class ProductSaleReportListForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductSaleReportListForm));
			this.cmdOK = new Obberel.UI.Button();
			this.spliContainerSaleReportSideNav = new Obberel.UI.SpliContainer();
			this.navBarControlSaleReport = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroupSaleReport = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemAll = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemActives = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemCloseds = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemProvisioneds = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
			this.navBarItemCleanFilters = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemExpandAll = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemCollapseAll = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroupSaleReportAdm = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemAddSaleReport = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemViewSaleReport = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemEditSaleReport = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
			this.navBarItemReactivate = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemClose = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
			this.navBarItemControlShopIntegration = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemImportSheet = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemAddSaleReportByItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemViewSaleReportByItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemEditSaleReportByItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarSeparatorItem4 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
			this.navBarItemReactivateByItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemCloseByItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarSeparatorItem5 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
			this.navBarItemImportSheetByItem = new DevExpress.XtraNavBar.NavBarItem();
			this.spliContainerSaleReportFilters = new Obberel.UI.SpliContainer();
			this.groupBox1 = new Obberel.UI.GroupBox();
			this.lblPeriod = new Obberel.UI.StaticText();
			this.txtPeriodInitial = new Obberel.UI.EditDateTime();
			this.txtPeriodFinal = new Obberel.UI.EditDateTime();
			this.lblEndDate = new Obberel.UI.StaticText();
			this.lnkContract = new Obberel.UI.LinkedButton();
			this.txtContractId = new Obberel.UI.EditText();
			this.lblContract = new Obberel.UI.StaticText();
			this.txtBtnCntAlternativeNumber = new Obberel.UI.EditTextButton();
			this.gridProdSaleReport = new Obberel.UI.DataGrid();
			this.viewProdSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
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
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProdSaleReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viewProdSaleReport)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(8, 439);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// spliContainerSaleReportSideNav
			// 
			this.spliContainerSaleReportSideNav.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spliContainerSaleReportSideNav.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
			this.spliContainerSaleReportSideNav.Location = new System.Drawing.Point(8, 6);
			this.spliContainerSaleReportSideNav.Name = "spliContainerSaleReportSideNav";
			this.spliContainerSaleReportSideNav.Panel1.Controls.Add(this.navBarControlSaleReport);
			this.spliContainerSaleReportSideNav.Panel1.Text = "Panel1";
			this.spliContainerSaleReportSideNav.Panel2.Controls.Add(this.spliContainerSaleReportFilters);
			this.spliContainerSaleReportSideNav.Panel2.Text = "Panel2";
			this.spliContainerSaleReportSideNav.Size = new System.Drawing.Size(780, 417);
			this.spliContainerSaleReportSideNav.SplitterPosition = 184;
			this.spliContainerSaleReportSideNav.TabIndex = 1;
			this.spliContainerSaleReportSideNav.Text = "spliContainer1";
			// 
			// navBarControlSaleReport
			// 
			this.navBarControlSaleReport.ActiveGroup = this.navBarGroupSaleReport;
			this.navBarControlSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBarControlSaleReport.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupSaleReport,
            this.navBarGroupSaleReportAdm,
            this.navBarGroup1});
			this.navBarControlSaleReport.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemAddSaleReport,
            this.navBarItemViewSaleReport,
            this.navBarItemEditSaleReport,
            this.navBarItemCleanFilters,
            this.navBarItemExpandAll,
            this.navBarItemCollapseAll,
            this.navBarSeparatorItem1,
            this.navBarItemAll,
            this.navBarItemActives,
            this.navBarItemCloseds,
            this.navBarItemProvisioneds,
            this.navBarItemClose,
            this.navBarItemReactivate,
            this.navBarSeparatorItem2,
            this.navBarItemControlShopIntegration,
            this.navBarSeparatorItem3,
            this.navBarItemImportSheet,
            this.navBarItemAddSaleReportByItem,
            this.navBarItemViewSaleReportByItem,
            this.navBarItemEditSaleReportByItem,
            this.navBarSeparatorItem4,
            this.navBarItemReactivateByItem,
            this.navBarItemCloseByItem,
            this.navBarSeparatorItem5,
            this.navBarItemImportSheetByItem});
			this.navBarControlSaleReport.Location = new System.Drawing.Point(0, 0);
			this.navBarControlSaleReport.Name = "navBarControlSaleReport";
			this.navBarControlSaleReport.OptionsNavPane.ExpandedWidth = 184;
			this.navBarControlSaleReport.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
			this.navBarControlSaleReport.Size = new System.Drawing.Size(184, 417);
			this.navBarControlSaleReport.TabIndex = 0;
			this.navBarControlSaleReport.Text = "navBarControl1";
			// 
			// navBarGroupSaleReport
			// 
			this.navBarGroupSaleReport.Caption = "Informativos de Venda";
			this.navBarGroupSaleReport.Expanded = true;
			this.navBarGroupSaleReport.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupSaleReport.ImageOptions.SmallImage")));
			this.navBarGroupSaleReport.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemActives),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCloseds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProvisioneds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilters),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemExpandAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCollapseAll)});
			this.navBarGroupSaleReport.Name = "navBarGroupSaleReport";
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
			// navBarItemProvisioneds
			// 
			this.navBarItemProvisioneds.Caption = "Provisionados";
			this.navBarItemProvisioneds.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_pending;
			this.navBarItemProvisioneds.Name = "navBarItemProvisioneds";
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
			this.navBarItemCleanFilters.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilters.ImageOptions.SmallImage")));
			this.navBarItemCleanFilters.Name = "navBarItemCleanFilters";
			// 
			// navBarItemExpandAll
			// 
			this.navBarItemExpandAll.Caption = "Expandir";
			this.navBarItemExpandAll.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemExpandAll.ImageOptions.SmallImage")));
			this.navBarItemExpandAll.Name = "navBarItemExpandAll";
			// 
			// navBarItemCollapseAll
			// 
			this.navBarItemCollapseAll.Caption = "Recolher";
			this.navBarItemCollapseAll.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCollapseAll.ImageOptions.SmallImage")));
			this.navBarItemCollapseAll.Name = "navBarItemCollapseAll";
			// 
			// navBarGroupSaleReportAdm
			// 
			this.navBarGroupSaleReportAdm.Caption = "Assis. Inf. de Venda";
			this.navBarGroupSaleReportAdm.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupSaleReportAdm.ImageOptions.SmallImage")));
			this.navBarGroupSaleReportAdm.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAddSaleReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemViewSaleReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEditSaleReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReactivate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemClose),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemControlShopIntegration),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemImportSheet)});
			this.navBarGroupSaleReportAdm.Name = "navBarGroupSaleReportAdm";
			// 
			// navBarItemAddSaleReport
			// 
			this.navBarItemAddSaleReport.Caption = "Novo";
			this.navBarItemAddSaleReport.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
			this.navBarItemAddSaleReport.Name = "navBarItemAddSaleReport";
			// 
			// navBarItemViewSaleReport
			// 
			this.navBarItemViewSaleReport.Caption = "Visualizar";
			this.navBarItemViewSaleReport.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
			this.navBarItemViewSaleReport.Name = "navBarItemViewSaleReport";
			// 
			// navBarItemEditSaleReport
			// 
			this.navBarItemEditSaleReport.Caption = "Editar";
			this.navBarItemEditSaleReport.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
			this.navBarItemEditSaleReport.Name = "navBarItemEditSaleReport";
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
			// navBarItemControlShopIntegration
			// 
			this.navBarItemControlShopIntegration.Caption = "Integração ControlShop";
			this.navBarItemControlShopIntegration.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemControlShopIntegration.ImageOptions.SmallImage")));
			this.navBarItemControlShopIntegration.Name = "navBarItemControlShopIntegration";
			// 
			// navBarItemImportSheet
			// 
			this.navBarItemImportSheet.Caption = "Importar";
			this.navBarItemImportSheet.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheet.ImageOptions.SmallImage")));
			this.navBarItemImportSheet.Name = "navBarItemImportSheet";
			// 
			// navBarGroup1
			// 
			this.navBarGroup1.Caption = "Assis. Inf. de Venda Por Item";
			this.navBarGroup1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarGroup1.ImageOptions.LargeImage")));
			this.navBarGroup1.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroup1.ImageOptions.SmallImage")));
			this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAddSaleReportByItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemViewSaleReportByItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEditSaleReportByItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem4),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReactivateByItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCloseByItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem5),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemImportSheetByItem)});
			this.navBarGroup1.Name = "navBarGroup1";
			// 
			// navBarItemAddSaleReportByItem
			// 
			this.navBarItemAddSaleReportByItem.Caption = "Novo";
			this.navBarItemAddSaleReportByItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
			this.navBarItemAddSaleReportByItem.Name = "navBarItemAddSaleReportByItem";
			// 
			// navBarItemViewSaleReportByItem
			// 
			this.navBarItemViewSaleReportByItem.Caption = "Visualizar";
			this.navBarItemViewSaleReportByItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
			this.navBarItemViewSaleReportByItem.Name = "navBarItemViewSaleReportByItem";
			// 
			// navBarItemEditSaleReportByItem
			// 
			this.navBarItemEditSaleReportByItem.Caption = "Editar";
			this.navBarItemEditSaleReportByItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
			this.navBarItemEditSaleReportByItem.Name = "navBarItemEditSaleReportByItem";
			// 
			// navBarSeparatorItem4
			// 
			this.navBarSeparatorItem4.CanDrag = false;
			this.navBarSeparatorItem4.Enabled = false;
			this.navBarSeparatorItem4.Hint = null;
			this.navBarSeparatorItem4.Name = "navBarSeparatorItem4";
			// 
			// navBarItemReactivateByItem
			// 
			this.navBarItemReactivateByItem.Caption = "Reativar";
			this.navBarItemReactivateByItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemReactivateByItem.ImageOptions.LargeImage")));
			this.navBarItemReactivateByItem.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemReactivateByItem.ImageOptions.SmallImage")));
			this.navBarItemReactivateByItem.Name = "navBarItemReactivateByItem";
			// 
			// navBarItemCloseByItem
			// 
			this.navBarItemCloseByItem.Caption = "Encerrar";
			this.navBarItemCloseByItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCloseByItem.ImageOptions.LargeImage")));
			this.navBarItemCloseByItem.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCloseByItem.ImageOptions.SmallImage")));
			this.navBarItemCloseByItem.Name = "navBarItemCloseByItem";
			// 
			// navBarSeparatorItem5
			// 
			this.navBarSeparatorItem5.CanDrag = false;
			this.navBarSeparatorItem5.Enabled = false;
			this.navBarSeparatorItem5.Hint = null;
			this.navBarSeparatorItem5.Name = "navBarSeparatorItem5";
			// 
			// navBarItemImportSheetByItem
			// 
			this.navBarItemImportSheetByItem.Caption = "Importar";
			this.navBarItemImportSheetByItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheetByItem.ImageOptions.LargeImage")));
			this.navBarItemImportSheetByItem.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheetByItem.ImageOptions.SmallImage")));
			this.navBarItemImportSheetByItem.Name = "navBarItemImportSheetByItem";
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
			this.spliContainerSaleReportFilters.Panel2.Controls.Add(this.gridProdSaleReport);
			this.spliContainerSaleReportFilters.Panel2.Text = "Panel2";
			this.spliContainerSaleReportFilters.Size = new System.Drawing.Size(590, 417);
			this.spliContainerSaleReportFilters.SplitterPosition = 71;
			this.spliContainerSaleReportFilters.TabIndex = 0;
			this.spliContainerSaleReportFilters.Text = "spliContainer2";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.lblPeriod);
			this.groupBox1.Controls.Add(this.txtPeriodFinal);
			this.groupBox1.Controls.Add(this.lblEndDate);
			this.groupBox1.Controls.Add(this.txtPeriodInitial);
			this.groupBox1.Controls.Add(this.lnkContract);
			this.groupBox1.Controls.Add(this.lblContract);
			this.groupBox1.Controls.Add(this.txtContractId);
			this.groupBox1.Controls.Add(this.txtBtnCntAlternativeNumber);
			this.groupBox1.Location = new System.Drawing.Point(3, -1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 68);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// lblPeriod
			// 
			this.lblPeriod.LinkedTo = this.txtPeriodInitial;
			this.lblPeriod.Location = new System.Drawing.Point(8, 36);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Size = new System.Drawing.Size(71, 20);
			this.lblPeriod.TabIndex = 188;
			this.lblPeriod.Text = "Período";
			// 
			// txtPeriodInitial
			// 
			this.txtPeriodInitial.DataSourceInformation = null;
			this.txtPeriodInitial.EditValue = null;
			this.txtPeriodInitial.Location = new System.Drawing.Point(79, 36);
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
			this.txtPeriodInitial.Size = new System.Drawing.Size(86, 20);
			this.txtPeriodInitial.TabIndex = 3;
			// 
			// txtPeriodFinal
			// 
			this.txtPeriodFinal.DataSourceInformation = null;
			this.txtPeriodFinal.EditValue = null;
			this.txtPeriodFinal.Location = new System.Drawing.Point(202, 36);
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
			this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.lblEndDate.LinkedTo = this.txtPeriodFinal;
			this.lblEndDate.Location = new System.Drawing.Point(172, 36);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(30, 20);
			this.lblEndDate.TabIndex = 187;
			this.lblEndDate.Text = "até";
			// 
			// lnkContract
			// 
			this.lnkContract.LinkedTo = this.txtContractId;
			this.lnkContract.Location = new System.Drawing.Point(58, 18);
			this.lnkContract.Name = "lnkContract";
			this.lnkContract.Size = new System.Drawing.Size(20, 14);
			this.lnkContract.TabIndex = 184;
			// 
			// txtContractId
			// 
			this.txtContractId.DataSourceInformation = null;
			this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
			this.txtContractId.Location = new System.Drawing.Point(79, 17);
			this.txtContractId.Name = "txtContractId";
			this.txtContractId.Properties.AllowMouseWheel = false;
			this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtContractId.Properties.Appearance.Options.UseFont = true;
			this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
			this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtContractId.Properties.AutoHeight = false;
			this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
			this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtContractId.Properties.EditFormat.FormatString = "f0";
			this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtContractId.Properties.Mask.EditMask = "f0";
			this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtContractId.Size = new System.Drawing.Size(86, 17);
			this.txtContractId.TabIndex = 1;
			// 
			// lblContract
			// 
			this.lblContract.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.lblContract.LinkedTo = this.txtContractId;
			this.lblContract.Location = new System.Drawing.Point(8, 17);
			this.lblContract.Name = "lblContract";
			this.lblContract.Size = new System.Drawing.Size(71, 17);
			this.lblContract.TabIndex = 183;
			this.lblContract.Text = "Contrato";
			// 
			// txtBtnCntAlternativeNumber
			// 
			this.txtBtnCntAlternativeNumber.DataSourceInformation = null;
			this.txtBtnCntAlternativeNumber.Location = new System.Drawing.Point(166, 17);
			this.txtBtnCntAlternativeNumber.Name = "txtBtnCntAlternativeNumber";
			this.txtBtnCntAlternativeNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseFont = true;
			this.txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseTextOptions = true;
			this.txtBtnCntAlternativeNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtBtnCntAlternativeNumber.Properties.AutoHeight = false;
			this.txtBtnCntAlternativeNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatString = "f0";
			this.txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtBtnCntAlternativeNumber.Properties.EditFormat.FormatString = "f0";
			this.txtBtnCntAlternativeNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtBtnCntAlternativeNumber.Size = new System.Drawing.Size(378, 17);
			this.txtBtnCntAlternativeNumber.TabIndex = 2;
			// 
			// gridProdSaleReport
			// 
			this.gridProdSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridProdSaleReport.DontSavePosition = false;
			this.gridProdSaleReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridProdSaleReport.Location = new System.Drawing.Point(0, 0);
			this.gridProdSaleReport.MainView = this.viewProdSaleReport;
			this.gridProdSaleReport.Name = "gridProdSaleReport";
			this.gridProdSaleReport.Size = new System.Drawing.Size(590, 340);
			this.gridProdSaleReport.TabIndex = 0;
			this.gridProdSaleReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProdSaleReport});
			// 
			// viewProdSaleReport
			// 
			this.viewProdSaleReport.GridControl = this.gridProdSaleReport;
			this.viewProdSaleReport.Name = "viewProdSaleReport";
			this.viewProdSaleReport.OptionsView.ShowDetailButtons = false;
			this.viewProdSaleReport.OptionsView.ShowGroupPanel = false;
			// 
			// ProductSaleReportListForm
			// 
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(796, 471);
			this.Controls.Add(this.spliContainerSaleReportSideNav);
			this.Controls.Add(this.cmdOK);
			this.IconOptions.ShowIcon = false;
			this.Name = "ProductSaleReportListForm";
			this.Text = "Administração de Informativo de Venda";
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
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProdSaleReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viewProdSaleReport)).EndInit();
			this.ResumeLayout(false);
		}

		private Obberel.UI.Button cmdOK;
		private Obberel.UI.SpliContainer spliContainerSaleReportSideNav;
		private Obberel.UI.SpliContainer spliContainerSaleReportFilters;
		private DevExpress.XtraNavBar.NavBarControl navBarControlSaleReport;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroupSaleReport;
		private Obberel.UI.DataGrid gridProdSaleReport;
		private DevExpress.XtraGrid.Views.Grid.GridView viewProdSaleReport;
		private Obberel.UI.GroupBox groupBox1;
		private Obberel.UI.StaticText lblPeriod;
		private Obberel.UI.EditDateTime txtPeriodInitial;
		private Obberel.UI.EditDateTime txtPeriodFinal;
		private Obberel.UI.StaticText lblEndDate;
		private Obberel.UI.LinkedButton lnkContract;
		public Obberel.UI.EditText txtContractId;
		private Obberel.UI.StaticText lblContract;
		public Obberel.UI.EditTextButton txtBtnCntAlternativeNumber;
		private DevExpress.XtraNavBar.NavBarItem navBarItemAddSaleReport;
		private DevExpress.XtraNavBar.NavBarItem navBarItemViewSaleReport;
		private DevExpress.XtraNavBar.NavBarItem navBarItemEditSaleReport;
		private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilters;
		private DevExpress.XtraNavBar.NavBarItem navBarItemExpandAll;
		private DevExpress.XtraNavBar.NavBarItem navBarItemCollapseAll;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroupSaleReportAdm;
		private DevExpress.XtraNavBar.NavBarItem navBarItemAll;
		private DevExpress.XtraNavBar.NavBarItem navBarItemActives;
		private DevExpress.XtraNavBar.NavBarItem navBarItemCloseds;
		private DevExpress.XtraNavBar.NavBarItem navBarItemProvisioneds;
		private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
		private DevExpress.XtraNavBar.NavBarItem navBarItemClose;
		private DevExpress.XtraNavBar.NavBarItem navBarItemReactivate;
		private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
		private DevExpress.XtraNavBar.NavBarItem navBarItemControlShopIntegration;
		private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
		private DevExpress.XtraNavBar.NavBarItem navBarItemImportSheet;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.XtraNavBar.NavBarItem navBarItemAddSaleReportByItem;
		private DevExpress.XtraNavBar.NavBarItem navBarItemViewSaleReportByItem;
		private DevExpress.XtraNavBar.NavBarItem navBarItemEditSaleReportByItem;
		private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem4;
		private DevExpress.XtraNavBar.NavBarItem navBarItemReactivateByItem;
		private DevExpress.XtraNavBar.NavBarItem navBarItemCloseByItem;
		private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem5;
		private DevExpress.XtraNavBar.NavBarItem navBarItemImportSheetByItem;
	}
}
