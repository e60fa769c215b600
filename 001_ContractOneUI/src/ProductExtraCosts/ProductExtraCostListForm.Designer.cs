namespace ContractOne.UI.ProductExtraCosts
{
    partial class ProductExtraCostListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductExtraCostListForm));
            this.spliContainerSaleReportSideNav = new Obberel.UI.SpliContainer();
            this.navBarControlSaleReport = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupExtraCost = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemActives = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCloseds = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProvisioneds = new DevExpress.XtraNavBar.NavBarItem();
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
            this.spliContainerSaleReportFilters = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.cboDate = new Obberel.UI.ComboBox();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContract = new Obberel.UI.StaticText();
            this.txtBtnCntAlternativeNumber = new Obberel.UI.EditTextButton();
            this.gridCost = new Obberel.UI.DataGrid();
            this.viewCost = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav)).BeginInit();
            this.spliContainerSaleReportSideNav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters)).BeginInit();
            this.spliContainerSaleReportFilters.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).BeginInit();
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
            this.spliContainerSaleReportSideNav.Size = new System.Drawing.Size(780, 418);
            this.spliContainerSaleReportSideNav.SplitterPosition = 164;
            this.spliContainerSaleReportSideNav.TabIndex = 2;
            this.spliContainerSaleReportSideNav.Text = "spliContainer1";
            // 
            // navBarControlSaleReport
            // 
            this.navBarControlSaleReport.ActiveGroup = this.navBarGroupExtraCost;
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
            this.navBarItemProvisioneds,
            this.navBarItemClose,
            this.navBarItemReactivate,
            this.navBarSeparatorItem2,
            this.navBarSeparatorItem3,
            this.navBarItemImportSheet,
            this.navBarItemRemove});
            this.navBarControlSaleReport.Location = new System.Drawing.Point(0, 0);
            this.navBarControlSaleReport.Name = "navBarControlSaleReport";
            this.navBarControlSaleReport.OptionsNavPane.ExpandedWidth = 164;
            this.navBarControlSaleReport.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlSaleReport.Size = new System.Drawing.Size(164, 418);
            this.navBarControlSaleReport.TabIndex = 0;
            this.navBarControlSaleReport.Text = "navBarControl1";
            // 
            // navBarGroupExtraCost
            // 
            this.navBarGroupExtraCost.Caption = "Cobranças Extras";
            this.navBarGroupExtraCost.Expanded = true;
            this.navBarGroupExtraCost.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemActives),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCloseds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProvisioneds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilters),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemExpandAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCollapseAll)});
            this.navBarGroupExtraCost.Name = "navBarGroupExtraCost";
            this.navBarGroupExtraCost.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupExtraCost.SmallImage")));
            // 
            // navBarItemAll
            // 
            this.navBarItemAll.Caption = "Todos";
            this.navBarItemAll.Name = "navBarItemAll";
            this.navBarItemAll.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_all;
            // 
            // navBarItemActives
            // 
            this.navBarItemActives.Caption = "Ativos";
            this.navBarItemActives.Name = "navBarItemActives";
            this.navBarItemActives.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            // 
            // navBarItemCloseds
            // 
            this.navBarItemCloseds.Caption = "Encerrados";
            this.navBarItemCloseds.Name = "navBarItemCloseds";
            this.navBarItemCloseds.SmallImage = global::ContractOne.UI.Properties.Resources.status_offline;
            // 
            // navBarItemProvisioneds
            // 
            this.navBarItemProvisioneds.Caption = "Faturados";
            this.navBarItemProvisioneds.Name = "navBarItemProvisioneds";
            this.navBarItemProvisioneds.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_pending;
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.LargeImageIndex = 0;
            this.navBarSeparatorItem1.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            this.navBarSeparatorItem1.SmallImageIndex = 0;
            this.navBarSeparatorItem1.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // navBarItemCleanFilters
            // 
            this.navBarItemCleanFilters.Caption = "Limpar Filtros";
            this.navBarItemCleanFilters.Name = "navBarItemCleanFilters";
            this.navBarItemCleanFilters.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilters.SmallImage")));
            // 
            // navBarItemExpandAll
            // 
            this.navBarItemExpandAll.Caption = "Expandir";
            this.navBarItemExpandAll.Name = "navBarItemExpandAll";
            this.navBarItemExpandAll.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemExpandAll.SmallImage")));
            // 
            // navBarItemCollapseAll
            // 
            this.navBarItemCollapseAll.Caption = "Recolher";
            this.navBarItemCollapseAll.Name = "navBarItemCollapseAll";
            this.navBarItemCollapseAll.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCollapseAll.SmallImage")));
            // 
            // navBarGroupExtraCostAdm
            // 
            this.navBarGroupExtraCostAdm.Caption = "Assis. de Cobrança Extra";
            this.navBarGroupExtraCostAdm.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdd),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemView),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRemove),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReactivate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemClose),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemImportSheet)});
            this.navBarGroupExtraCostAdm.Name = "navBarGroupExtraCostAdm";
            this.navBarGroupExtraCostAdm.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupExtraCostAdm.SmallImage")));
            // 
            // navBarItemAdd
            // 
            this.navBarItemAdd.Caption = "Novo";
            this.navBarItemAdd.Name = "navBarItemAdd";
            this.navBarItemAdd.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            // 
            // navBarItemView
            // 
            this.navBarItemView.Caption = "Visualizar";
            this.navBarItemView.Name = "navBarItemView";
            this.navBarItemView.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
            // 
            // navBarItemEdit
            // 
            this.navBarItemEdit.Caption = "Editar";
            this.navBarItemEdit.Name = "navBarItemEdit";
            this.navBarItemEdit.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
            // 
            // navBarItemRemove
            // 
            this.navBarItemRemove.Caption = "Remover";
            this.navBarItemRemove.Name = "navBarItemRemove";
            this.navBarItemRemove.SmallImage = global::ContractOne.UI.Properties.Resources._1405640401_document_delete1;
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.LargeImageIndex = 0;
            this.navBarSeparatorItem2.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            this.navBarSeparatorItem2.SmallImageIndex = 0;
            this.navBarSeparatorItem2.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // navBarItemReactivate
            // 
            this.navBarItemReactivate.Caption = "Reativar";
            this.navBarItemReactivate.Name = "navBarItemReactivate";
            this.navBarItemReactivate.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemReactivate.SmallImage")));
            // 
            // navBarItemClose
            // 
            this.navBarItemClose.Caption = "Encerrar";
            this.navBarItemClose.Name = "navBarItemClose";
            this.navBarItemClose.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemClose.SmallImage")));
            // 
            // navBarSeparatorItem3
            // 
            this.navBarSeparatorItem3.CanDrag = false;
            this.navBarSeparatorItem3.Enabled = false;
            this.navBarSeparatorItem3.Hint = null;
            this.navBarSeparatorItem3.LargeImageIndex = 0;
            this.navBarSeparatorItem3.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            this.navBarSeparatorItem3.SmallImageIndex = 0;
            this.navBarSeparatorItem3.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // navBarItemImportSheet
            // 
            this.navBarItemImportSheet.Caption = "Importar";
            this.navBarItemImportSheet.Name = "navBarItemImportSheet";
            this.navBarItemImportSheet.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheet.SmallImage")));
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
            this.spliContainerSaleReportFilters.Size = new System.Drawing.Size(610, 418);
            this.spliContainerSaleReportFilters.SplitterPosition = 71;
            this.spliContainerSaleReportFilters.TabIndex = 0;
            this.spliContainerSaleReportFilters.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cboDate);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.lblContract);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.txtBtnCntAlternativeNumber);
            this.groupBox1.Location = new System.Drawing.Point(3, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(604, 68);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // cboDate
            // 
            this.cboDate.DataSourceInformation = null;
            this.cboDate.Location = new System.Drawing.Point(8, 35);
            this.cboDate.Name = "cboDate";
            this.cboDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboDate.Properties.Appearance.Options.UseFont = true;
            this.cboDate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboDate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboDate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboDate.Properties.AutoHeight = false;
            this.cboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDate.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboDate.Size = new System.Drawing.Size(157, 20);
            this.cboDate.TabIndex = 195;
            this.cboDate.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // txtEndDate
            // 
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(378, 35);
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
            this.txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Size = new System.Drawing.Size(166, 20);
            this.txtEndDate.TabIndex = 197;
            // 
            // lblEndDate
            // 
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(343, 35);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(35, 20);
            this.lblEndDate.TabIndex = 198;
            this.lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(166, 35);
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
            this.txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Size = new System.Drawing.Size(166, 20);
            this.txtStartDate.TabIndex = 196;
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
            // gridCost
            // 
            this.gridCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCost.DontSavePosition = false;
            this.gridCost.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridCost.Location = new System.Drawing.Point(0, 0);
            this.gridCost.MainView = this.viewCost;
            this.gridCost.Name = "gridCost";
            this.gridCost.Size = new System.Drawing.Size(610, 341);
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
            this.cmdOK.Location = new System.Drawing.Point(8, 439);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // ProductExtraCostListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 472);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.spliContainerSaleReportSideNav);
            this.Name = "ProductExtraCostListForm";
            this.Text = "Administração de Cobranças Extras - Condomínio";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav)).EndInit();
            this.spliContainerSaleReportSideNav.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters)).EndInit();
            this.spliContainerSaleReportFilters.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCost)).EndInit();
            this.ResumeLayout(false);

        }

        private Obberel.UI.SpliContainer spliContainerSaleReportSideNav;
        private DevExpress.XtraNavBar.NavBarControl navBarControlSaleReport;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupExtraCost;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemActives;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCloseds;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProvisioneds;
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
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContract;
        public Obberel.UI.EditTextButton txtBtnCntAlternativeNumber;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.ComboBox cboDate;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.DataGrid gridCost;
        private DevExpress.XtraGrid.Views.Grid.GridView viewCost;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRemove;
    }
}
