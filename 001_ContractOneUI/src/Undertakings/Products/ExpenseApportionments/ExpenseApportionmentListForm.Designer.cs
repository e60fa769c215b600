namespace ContractOne.UI.Undertakings.Products.ExpenseApportionments
{
    partial class ExpenseApportionmentListForm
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpenseApportionmentListForm));
            this.viewItemLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridAppItem = new Obberel.UI.DataGrid();
            this.viewAppItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarControlExpApp = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupExpApp = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemActiveds = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCloseds = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProvisioneds = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCanceleds = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemCleanFilters = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupExpAppAdm = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAddExpApp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemViewExpApp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEditExpApp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemReactiveExpApp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCloseExpApp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCancelExpApp = new DevExpress.XtraNavBar.NavBarItem();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.lnkItem = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.spliContainer3 = new Obberel.UI.SpliContainer();
            this.gridExpApp = new Obberel.UI.DataGrid();
            this.viewExpApp = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.viewItemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlExpApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).BeginInit();
            this.spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // viewItemLine
            // 
            this.viewItemLine.GridControl = this.gridAppItem;
            this.viewItemLine.Name = "viewItemLine";
            this.viewItemLine.OptionsDetail.EnableMasterViewMode = false;
            this.viewItemLine.OptionsDetail.ShowDetailTabs = false;
            this.viewItemLine.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewItemLine.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.viewItemLine.OptionsView.ShowDetailButtons = false;
            this.viewItemLine.OptionsView.ShowGroupPanel = false;
            this.viewItemLine.OptionsView.ShowIndicator = false;
            // 
            // gridAppItem
            // 
            this.gridAppItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppItem.DontSavePosition = false;
            this.gridAppItem.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridLevelNode1.LevelTemplate = this.viewItemLine;
            gridLevelNode1.RelationName = "Lines";
            this.gridAppItem.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridAppItem.Location = new System.Drawing.Point(0, 0);
            this.gridAppItem.MainView = this.viewAppItem;
            this.gridAppItem.Name = "gridAppItem";
            this.gridAppItem.Size = new System.Drawing.Size(614, 175);
            this.gridAppItem.TabIndex = 3;
            this.gridAppItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppItem,
            this.viewItemLine});
            // 
            // viewAppItem
            // 
            this.viewAppItem.GridControl = this.gridAppItem;
            this.viewAppItem.Name = "viewAppItem";
            this.viewAppItem.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewAppItem.OptionsDetail.ShowDetailTabs = false;
            this.viewAppItem.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewAppItem.OptionsSelection.EnableAppearanceHideSelection = false;
            this.viewAppItem.OptionsView.ShowGroupPanel = false;
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Location = new System.Drawing.Point(8, 6);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.navBarControlExpApp);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(781, 418);
            this.spliContainer1.SplitterPosition = 161;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // navBarControlExpApp
            // 
            this.navBarControlExpApp.ActiveGroup = this.navBarGroupExpApp;
            this.navBarControlExpApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControlExpApp.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupExpApp,
            this.navBarGroupExpAppAdm});
            this.navBarControlExpApp.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemAll,
            this.navBarItemActiveds,
            this.navBarItemCloseds,
            this.navBarItemProvisioneds,
            this.navBarItemCanceleds,
            this.navBarSeparatorItem1,
            this.navBarItemCleanFilters,
            this.navBarItemAddExpApp,
            this.navBarItemViewExpApp,
            this.navBarItemEditExpApp,
            this.navBarItemReactiveExpApp,
            this.navBarItemCloseExpApp,
            this.navBarItemCancelExpApp,
            this.navBarSeparatorItem2});
            this.navBarControlExpApp.Location = new System.Drawing.Point(0, 0);
            this.navBarControlExpApp.Name = "navBarControlExpApp";
            this.navBarControlExpApp.OptionsNavPane.ExpandedWidth = 161;
            this.navBarControlExpApp.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlExpApp.Size = new System.Drawing.Size(161, 418);
            this.navBarControlExpApp.TabIndex = 0;
            this.navBarControlExpApp.Text = "navBarControl1";
            // 
            // navBarGroupExpApp
            // 
            this.navBarGroupExpApp.Caption = "Rateio de Despesas";
            this.navBarGroupExpApp.Expanded = true;
            this.navBarGroupExpApp.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemActiveds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCloseds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProvisioneds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCanceleds),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilters)});
            this.navBarGroupExpApp.Name = "navBarGroupExpApp";
            this.navBarGroupExpApp.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupExpApp.SmallImage")));
            // 
            // navBarItemAll
            // 
            this.navBarItemAll.Caption = "Todos";
            this.navBarItemAll.Name = "navBarItemAll";
            this.navBarItemAll.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_all;
            // 
            // navBarItemActiveds
            // 
            this.navBarItemActiveds.Caption = "Ativos";
            this.navBarItemActiveds.Name = "navBarItemActiveds";
            this.navBarItemActiveds.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            // 
            // navBarItemCloseds
            // 
            this.navBarItemCloseds.Caption = "Encerrados";
            this.navBarItemCloseds.Name = "navBarItemCloseds";
            this.navBarItemCloseds.SmallImage = global::ContractOne.UI.Properties.Resources.status_offline;
            // 
            // navBarItemProvisioneds
            // 
            this.navBarItemProvisioneds.Caption = "Provisionados";
            this.navBarItemProvisioneds.Name = "navBarItemProvisioneds";
            this.navBarItemProvisioneds.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_pending;
            // 
            // navBarItemCanceleds
            // 
            this.navBarItemCanceleds.Caption = "Cancelados";
            this.navBarItemCanceleds.Name = "navBarItemCanceleds";
            this.navBarItemCanceleds.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_reproved;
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
            // navBarGroupExpAppAdm
            // 
            this.navBarGroupExpAppAdm.Caption = "Ass. Rateio de Despesas";
            this.navBarGroupExpAppAdm.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAddExpApp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemViewExpApp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEditExpApp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReactiveExpApp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCloseExpApp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCancelExpApp)});
            this.navBarGroupExpAppAdm.Name = "navBarGroupExpAppAdm";
            this.navBarGroupExpAppAdm.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupExpAppAdm.SmallImage")));
            // 
            // navBarItemAddExpApp
            // 
            this.navBarItemAddExpApp.Caption = "Novo";
            this.navBarItemAddExpApp.Name = "navBarItemAddExpApp";
            this.navBarItemAddExpApp.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            // 
            // navBarItemViewExpApp
            // 
            this.navBarItemViewExpApp.Caption = "Visualizar";
            this.navBarItemViewExpApp.Name = "navBarItemViewExpApp";
            this.navBarItemViewExpApp.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
            // 
            // navBarItemEditExpApp
            // 
            this.navBarItemEditExpApp.Caption = "Editar";
            this.navBarItemEditExpApp.Name = "navBarItemEditExpApp";
            this.navBarItemEditExpApp.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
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
            // navBarItemReactiveExpApp
            // 
            this.navBarItemReactiveExpApp.Caption = "Reativar";
            this.navBarItemReactiveExpApp.Name = "navBarItemReactiveExpApp";
            this.navBarItemReactiveExpApp.SmallImage = global::ContractOne.UI.Properties.Resources._1406312057_Circle_Green;
            // 
            // navBarItemCloseExpApp
            // 
            this.navBarItemCloseExpApp.Caption = "Encerrar";
            this.navBarItemCloseExpApp.Name = "navBarItemCloseExpApp";
            this.navBarItemCloseExpApp.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCloseExpApp.SmallImage")));
            // 
            // navBarItemCancelExpApp
            // 
            this.navBarItemCancelExpApp.Caption = "Cancelar";
            this.navBarItemCancelExpApp.Name = "navBarItemCancelExpApp";
            this.navBarItemCancelExpApp.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCancelExpApp.SmallImage")));
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.spliContainer3);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(614, 418);
            this.spliContainer2.SplitterPosition = 85;
            this.spliContainer2.TabIndex = 0;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.txtCompanyId);
            this.groupBox1.Controls.Add(this.lblCompany);
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.txtPeriodFinal);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtPeriodInitial);
            this.groupBox1.Controls.Add(this.lnkItem);
            this.groupBox1.Controls.Add(this.txtBtnItemName);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(3, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(609, 83);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // lblPeriod
            // 
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(9, 53);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(113, 20);
            this.lblPeriod.TabIndex = 196;
            this.lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(122, 53);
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
            this.txtPeriodInitial.TabIndex = 4;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(270, 53);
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
            this.txtPeriodFinal.TabIndex = 5;
            // 
            // lblEndDate
            // 
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(237, 53);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(33, 20);
            this.lblEndDate.TabIndex = 195;
            this.lblEndDate.Text = "até";
            // 
            // lnkItem
            // 
            this.lnkItem.LinkedObjectType = Obberel.UI.BoLinkedObject.Item;
            this.lnkItem.LinkedTo = this.txtItemCode;
            this.lnkItem.Location = new System.Drawing.Point(99, 35);
            this.lnkItem.Name = "lnkItem";
            this.lnkItem.Size = new System.Drawing.Size(20, 14);
            this.lnkItem.TabIndex = 17;
            this.lnkItem.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Location = new System.Drawing.Point(122, 35);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(105, 17);
            this.txtItemCode.TabIndex = 2;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Location = new System.Drawing.Point(228, 35);
            this.txtBtnItemName.Name = "txtBtnItemName";
            this.txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            this.txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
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
            this.txtBtnItemName.Size = new System.Drawing.Size(370, 17);
            this.txtBtnItemName.TabIndex = 3;
            // 
            // lblItem
            // 
            this.lblItem.LinkedTo = this.txtItemCode;
            this.lblItem.Location = new System.Drawing.Point(9, 35);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(113, 17);
            this.lblItem.TabIndex = 14;
            this.lblItem.Text = "Item Principal";
            // 
            // spliContainer3
            // 
            this.spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer3.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer3.Horizontal = false;
            this.spliContainer3.Location = new System.Drawing.Point(0, 0);
            this.spliContainer3.Name = "spliContainer3";
            this.spliContainer3.Panel1.Controls.Add(this.gridExpApp);
            this.spliContainer3.Panel1.Text = "Panel1";
            this.spliContainer3.Panel2.Controls.Add(this.gridAppItem);
            this.spliContainer3.Panel2.Text = "Panel2";
            this.spliContainer3.Size = new System.Drawing.Size(614, 327);
            this.spliContainer3.SplitterPosition = 175;
            this.spliContainer3.TabIndex = 0;
            this.spliContainer3.Text = "spliContainer3";
            // 
            // gridExpApp
            // 
            this.gridExpApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpApp.DontSavePosition = false;
            this.gridExpApp.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridExpApp.Location = new System.Drawing.Point(0, 0);
            this.gridExpApp.MainView = this.viewExpApp;
            this.gridExpApp.Name = "gridExpApp";
            this.gridExpApp.Size = new System.Drawing.Size(614, 146);
            this.gridExpApp.TabIndex = 2;
            this.gridExpApp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewExpApp});
            // 
            // viewExpApp
            // 
            this.viewExpApp.GridControl = this.gridExpApp;
            this.viewExpApp.Name = "viewExpApp";
            this.viewExpApp.OptionsView.ShowDetailButtons = false;
            this.viewExpApp.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(8, 439);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 6;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(228, 17);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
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
            this.txtCompanyName.Size = new System.Drawing.Size(370, 17);
            this.txtCompanyName.TabIndex = 198;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(122, 17);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(105, 17);
            this.txtCompanyId.TabIndex = 197;
            // 
            // lblCompany
            // 
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(9, 17);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(113, 17);
            this.lblCompany.TabIndex = 199;
            this.lblCompany.Text = "Empresa";
            // 
            // ExpenseApportionmentListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 472);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.spliContainer1);
            this.Name = "ExpenseApportionmentListForm";
            this.Text = "Administração de Rateio de Despesas";
            ((System.ComponentModel.ISupportInitialize)(this.viewItemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlExpApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).EndInit();
            this.spliContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.Button cmdOK;
        private DevExpress.XtraNavBar.NavBarControl navBarControlExpApp;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupExpApp;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.SpliContainer spliContainer3;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.LinkedButton lnkItem;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.DataGrid gridExpApp;
        private DevExpress.XtraGrid.Views.Grid.GridView viewExpApp;
        private Obberel.UI.DataGrid gridAppItem;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppItem;
        private DevExpress.XtraGrid.Views.Grid.GridView viewItemLine;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemActiveds;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCloseds;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProvisioneds;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCanceleds;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilters;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupExpAppAdm;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAddExpApp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemViewExpApp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEditExpApp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReactiveExpApp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCloseExpApp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCancelExpApp;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
    }
}
