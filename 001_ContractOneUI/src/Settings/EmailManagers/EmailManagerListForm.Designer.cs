namespace ContractOne.UI.Settings.EmailManagers
{
    partial class EmailManagerListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailManagerListForm));
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarUndertaking = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupEmailManagers = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemNew = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemView = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemRemove = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemReload = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCleanFilters = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemOrientation = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.dtCreateDateStart = new Obberel.UI.EditDateTime();
            this.dtCreateDateEnd = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.spliContainerGrids = new Obberel.UI.SpliContainer();
            this.gridEmailManager = new Obberel.UI.DataGrid();
            this.viewEmailManager = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCompany = new Obberel.UI.DataGrid();
            this.viewCompany = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemSettingEmail = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarUndertaking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids)).BeginInit();
            this.spliContainerGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEmailManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewEmailManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Location = new System.Drawing.Point(10, 5);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.navBarUndertaking);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(777, 387);
            this.spliContainer1.SplitterPosition = 168;
            this.spliContainer1.TabIndex = 3;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // navBarUndertaking
            // 
            this.navBarUndertaking.ActiveGroup = this.navBarGroupEmailManagers;
            this.navBarUndertaking.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarUndertaking.ContentButtonHint = null;
            this.navBarUndertaking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarUndertaking.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupEmailManagers});
            this.navBarUndertaking.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem4,
            this.navBarSeparatorItem2,
            this.navBarItemNew,
            this.navBarItemEdit,
            this.navBarItemRemove,
            this.navBarItemView,
            this.navBarItemReload,
            this.navBarSeparatorItem1,
            this.navBarItemCleanFilters,
            this.navBarItemOrientation,
            this.navBarSeparatorItem3,
            this.navBarItemSettingEmail});
            this.navBarUndertaking.Location = new System.Drawing.Point(0, 0);
            this.navBarUndertaking.Name = "navBarUndertaking";
            this.navBarUndertaking.OptionsNavPane.ExpandedWidth = 168;
            this.navBarUndertaking.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarUndertaking.Size = new System.Drawing.Size(168, 387);
            this.navBarUndertaking.StoreDefaultPaintStyleName = true;
            this.navBarUndertaking.TabIndex = 1;
            this.navBarUndertaking.Text = "Contrato";
            // 
            // navBarGroupEmailManagers
            // 
            this.navBarGroupEmailManagers.Caption = "Template de e-mail";
            this.navBarGroupEmailManagers.Expanded = true;
            this.navBarGroupEmailManagers.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNew),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemView),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRemove),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReload),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilters),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemOrientation),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSettingEmail)});
            this.navBarGroupEmailManagers.Name = "navBarGroupEmailManagers";
            this.navBarGroupEmailManagers.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupEmailManagers.SmallImage")));
            // 
            // navBarItemNew
            // 
            this.navBarItemNew.Caption = "Novo";
            this.navBarItemNew.Name = "navBarItemNew";
            this.navBarItemNew.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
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
            // navBarItemReload
            // 
            this.navBarItemReload.Caption = "Recarregar";
            this.navBarItemReload.Name = "navBarItemReload";
            this.navBarItemReload.SmallImage = global::ContractOne.UI.Properties.Resources.Refresh_icon;
            // 
            // navBarItemCleanFilters
            // 
            this.navBarItemCleanFilters.Caption = "Limpar Filtros";
            this.navBarItemCleanFilters.Name = "navBarItemCleanFilters";
            this.navBarItemCleanFilters.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilters.SmallImage")));
            // 
            // navBarItemOrientation
            // 
            this.navBarItemOrientation.Caption = "Orientação";
            this.navBarItemOrientation.Name = "navBarItemOrientation";
            this.navBarItemOrientation.SmallImage = global::ContractOne.UI.Properties.Resources.orientation_16x16;
            // 
            // navBarItem4
            // 
            this.navBarItem4.Name = "navBarItem4";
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
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.spliContainerGrids);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(603, 387);
            this.spliContainer2.SplitterPosition = 57;
            this.spliContainer2.TabIndex = 0;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.dtCreateDateEnd);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.dtCreateDateStart);
            this.groupBox1.Location = new System.Drawing.Point(3, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(597, 53);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lblPeriod
            // 
            this.lblPeriod.LinkedTo = this.dtCreateDateStart;
            this.lblPeriod.Location = new System.Drawing.Point(11, 19);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(71, 20);
            this.lblPeriod.TabIndex = 192;
            this.lblPeriod.Text = "Cadastro de";
            // 
            // dtCreateDateStart
            // 
            this.dtCreateDateStart.DataSourceInformation = null;
            this.dtCreateDateStart.EditValue = null;
            this.dtCreateDateStart.Location = new System.Drawing.Point(82, 19);
            this.dtCreateDateStart.Name = "dtCreateDateStart";
            this.dtCreateDateStart.Properties.Appearance.Options.UseTextOptions = true;
            this.dtCreateDateStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateStart.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtCreateDateStart.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateStart.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtCreateDateStart.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtCreateDateStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCreateDateStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCreateDateStart.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtCreateDateStart.Properties.Mask.ShowPlaceHolders = false;
            this.dtCreateDateStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtCreateDateStart.Size = new System.Drawing.Size(86, 20);
            this.dtCreateDateStart.TabIndex = 189;
            // 
            // dtCreateDateEnd
            // 
            this.dtCreateDateEnd.DataSourceInformation = null;
            this.dtCreateDateEnd.EditValue = null;
            this.dtCreateDateEnd.Location = new System.Drawing.Point(205, 19);
            this.dtCreateDateEnd.Name = "dtCreateDateEnd";
            this.dtCreateDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.dtCreateDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtCreateDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtCreateDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtCreateDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCreateDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCreateDateEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtCreateDateEnd.Properties.Mask.ShowPlaceHolders = false;
            this.dtCreateDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtCreateDateEnd.Size = new System.Drawing.Size(105, 20);
            this.dtCreateDateEnd.TabIndex = 190;
            // 
            // lblEndDate
            // 
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.dtCreateDateEnd;
            this.lblEndDate.Location = new System.Drawing.Point(175, 19);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(30, 20);
            this.lblEndDate.TabIndex = 191;
            this.lblEndDate.Text = "até";
            // 
            // spliContainerGrids
            // 
            this.spliContainerGrids.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainerGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerGrids.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainerGrids.Horizontal = false;
            this.spliContainerGrids.Location = new System.Drawing.Point(0, 0);
            this.spliContainerGrids.Name = "spliContainerGrids";
            this.spliContainerGrids.Panel1.Controls.Add(this.gridEmailManager);
            this.spliContainerGrids.Panel1.Text = "Panel1";
            this.spliContainerGrids.Panel2.Controls.Add(this.gridCompany);
            this.spliContainerGrids.Panel2.Text = "Panel2";
            this.spliContainerGrids.Size = new System.Drawing.Size(603, 324);
            this.spliContainerGrids.SplitterPosition = 116;
            this.spliContainerGrids.TabIndex = 1;
            this.spliContainerGrids.Text = "spliContainer2";
            // 
            // gridEmailManager
            // 
            this.gridEmailManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEmailManager.DontSavePosition = false;
            this.gridEmailManager.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridEmailManager.Location = new System.Drawing.Point(0, 0);
            this.gridEmailManager.MainView = this.viewEmailManager;
            this.gridEmailManager.Name = "gridEmailManager";
            this.gridEmailManager.Size = new System.Drawing.Size(603, 202);
            this.gridEmailManager.TabIndex = 0;
            this.gridEmailManager.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewEmailManager});
            // 
            // viewEmailManager
            // 
            this.viewEmailManager.GridControl = this.gridEmailManager;
            this.viewEmailManager.Name = "viewEmailManager";
            this.viewEmailManager.OptionsView.ShowDetailButtons = false;
            this.viewEmailManager.OptionsView.ShowGroupPanel = false;
            // 
            // gridCompany
            // 
            this.gridCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCompany.DontSavePosition = false;
            this.gridCompany.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridCompany.Location = new System.Drawing.Point(0, 0);
            this.gridCompany.MainView = this.viewCompany;
            this.gridCompany.Name = "gridCompany";
            this.gridCompany.Size = new System.Drawing.Size(603, 116);
            this.gridCompany.TabIndex = 0;
            this.gridCompany.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCompany});
            // 
            // viewCompany
            // 
            this.viewCompany.GridControl = this.gridCompany;
            this.viewCompany.Name = "viewCompany";
            this.viewCompany.OptionsView.ShowDetailButtons = false;
            this.viewCompany.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(10, 403);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 21);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click_1);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            this.gridView2.Name = "gridView2";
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
            // navBarItemSettingEmail
            // 
            this.navBarItemSettingEmail.Caption = "E-mail de Origem";
            this.navBarItemSettingEmail.Name = "navBarItemSettingEmail";
            this.navBarItemSettingEmail.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemSettingEmail.SmallImage")));
            // 
            // EmailManagerListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 436);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.cmdOk);
            this.Name = "EmailManagerListForm";
            this.Text = "Templates de E-mail";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarUndertaking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids)).EndInit();
            this.spliContainerGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEmailManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewEmailManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.SpliContainer spliContainer1;
        internal DevExpress.XtraNavBar.NavBarControl navBarUndertaking;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupEmailManagers;
        private DevExpress.XtraNavBar.NavBarItem navBarItemNew;
        private DevExpress.XtraNavBar.NavBarItem navBarItemView;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEdit;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRemove;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private Obberel.UI.Button cmdOk;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReload;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.SpliContainer spliContainerGrids;
        private Obberel.UI.DataGrid gridEmailManager;
        private DevExpress.XtraGrid.Views.Grid.GridView viewEmailManager;
        private Obberel.UI.DataGrid gridCompany;
        private DevExpress.XtraGrid.Views.Grid.GridView viewCompany;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime dtCreateDateStart;
        private Obberel.UI.EditDateTime dtCreateDateEnd;
        private Obberel.UI.StaticText lblEndDate;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilters;
        private DevExpress.XtraNavBar.NavBarItem navBarItemOrientation;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemSettingEmail;
    }
}
