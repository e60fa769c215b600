namespace ContractOne.UI.Undertakings
{
    partial class UndertakingListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UndertakingListForm));
            this.cmdOk = new Obberel.UI.Button();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarUndertaking = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupUndertakings = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemNew = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemView = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemRemove = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemBlock = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReload = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemProducts = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemOrientation = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.spliContainerGrids = new Obberel.UI.SpliContainer();
            this.gridUndertaking = new Obberel.UI.DataGrid();
            this.viewUndertaking = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridUndBusinessPlace = new Obberel.UI.DataGrid();
            this.viewUndBusinessPlace = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemImportSheet = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarUndertaking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids.Panel1)).BeginInit();
            this.spliContainerGrids.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids.Panel2)).BeginInit();
            this.spliContainerGrids.Panel2.SuspendLayout();
            this.spliContainerGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUndertaking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndertaking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUndBusinessPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndBusinessPlace)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(10, 437);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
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
            this.spliContainer1.Panel2.Controls.Add(this.spliContainerGrids);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(777, 419);
            this.spliContainer1.SplitterPosition = 168;
            this.spliContainer1.TabIndex = 1;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // navBarUndertaking
            // 
            this.navBarUndertaking.ActiveGroup = this.navBarGroupUndertakings;
            this.navBarUndertaking.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarUndertaking.ContentButtonHint = null;
            this.navBarUndertaking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarUndertaking.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupUndertakings});
            this.navBarUndertaking.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem4,
            this.navBarSeparatorItem2,
            this.navBarItemNew,
            this.navBarItemEdit,
            this.navBarItemRemove,
            this.navBarItemView,
            this.navBarItemReload,
            this.navBarSeparatorItem1,
            this.navBarItemProducts,
            this.navBarItemOrientation,
            this.navBarItemBlock,
            this.navBarSeparatorItem3,
            this.navBarItemImportSheet});
            this.navBarUndertaking.Location = new System.Drawing.Point(0, 0);
            this.navBarUndertaking.Name = "navBarUndertaking";
            this.navBarUndertaking.OptionsNavPane.ExpandedWidth = 168;
            this.navBarUndertaking.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarUndertaking.Size = new System.Drawing.Size(168, 419);
            this.navBarUndertaking.StoreDefaultPaintStyleName = true;
            this.navBarUndertaking.TabIndex = 1;
            this.navBarUndertaking.Text = "Contrato";
            // 
            // navBarGroupUndertakings
            // 
            this.navBarGroupUndertakings.Caption = "Empreendimentos";
            this.navBarGroupUndertakings.Expanded = true;
            this.navBarGroupUndertakings.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupUndertakings.ImageOptions.SmallImage")));
            this.navBarGroupUndertakings.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNew),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemView),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRemove),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBlock),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReload),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProducts),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemOrientation),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemImportSheet)});
            this.navBarGroupUndertakings.Name = "navBarGroupUndertakings";
            // 
            // navBarItemNew
            // 
            this.navBarItemNew.Caption = "Novo";
            this.navBarItemNew.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            this.navBarItemNew.Name = "navBarItemNew";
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
            // navBarItemBlock
            // 
            this.navBarItemBlock.Caption = "Bloquear/Desbloquear";
            this.navBarItemBlock.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.block_icon_16x16;
            this.navBarItemBlock.Name = "navBarItemBlock";
            // 
            // navBarItemReload
            // 
            this.navBarItemReload.Caption = "Recarregar";
            this.navBarItemReload.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.Refresh_icon;
            this.navBarItemReload.Name = "navBarItemReload";
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemProducts
            // 
            this.navBarItemProducts.Caption = "Adm. Produtos";
            this.navBarItemProducts.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.application_double;
            this.navBarItemProducts.Name = "navBarItemProducts";
            // 
            // navBarItemOrientation
            // 
            this.navBarItemOrientation.Caption = "Alt. Orientação";
            this.navBarItemOrientation.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.orientation_16x16;
            this.navBarItemOrientation.Name = "navBarItemOrientation";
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
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // spliContainerGrids
            // 
            this.spliContainerGrids.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainerGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerGrids.Horizontal = false;
            this.spliContainerGrids.Location = new System.Drawing.Point(0, 0);
            this.spliContainerGrids.Name = "spliContainerGrids";
            this.spliContainerGrids.Panel1.Controls.Add(this.gridUndertaking);
            this.spliContainerGrids.Panel1.Text = "Panel1";
            this.spliContainerGrids.Panel2.Controls.Add(this.gridUndBusinessPlace);
            this.spliContainerGrids.Panel2.Text = "Panel2";
            this.spliContainerGrids.Size = new System.Drawing.Size(603, 419);
            this.spliContainerGrids.SplitterPosition = 271;
            this.spliContainerGrids.TabIndex = 0;
            this.spliContainerGrids.Text = "spliContainer2";
            // 
            // gridUndertaking
            // 
            this.gridUndertaking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUndertaking.DontSavePosition = false;
            this.gridUndertaking.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridUndertaking.Location = new System.Drawing.Point(0, 0);
            this.gridUndertaking.MainView = this.viewUndertaking;
            this.gridUndertaking.Name = "gridUndertaking";
            this.gridUndertaking.Size = new System.Drawing.Size(603, 271);
            this.gridUndertaking.TabIndex = 0;
            this.gridUndertaking.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUndertaking});
            // 
            // viewUndertaking
            // 
            this.viewUndertaking.GridControl = this.gridUndertaking;
            this.viewUndertaking.Name = "viewUndertaking";
            this.viewUndertaking.OptionsView.ColumnAutoWidth = false;
            this.viewUndertaking.OptionsView.ShowDetailButtons = false;
            this.viewUndertaking.OptionsView.ShowGroupPanel = false;
            // 
            // gridUndBusinessPlace
            // 
            this.gridUndBusinessPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUndBusinessPlace.DontSavePosition = false;
            this.gridUndBusinessPlace.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridUndBusinessPlace.Location = new System.Drawing.Point(0, 0);
            this.gridUndBusinessPlace.MainView = this.viewUndBusinessPlace;
            this.gridUndBusinessPlace.Name = "gridUndBusinessPlace";
            this.gridUndBusinessPlace.Size = new System.Drawing.Size(603, 142);
            this.gridUndBusinessPlace.TabIndex = 0;
            this.gridUndBusinessPlace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUndBusinessPlace});
            // 
            // viewUndBusinessPlace
            // 
            this.viewUndBusinessPlace.GridControl = this.gridUndBusinessPlace;
            this.viewUndBusinessPlace.Name = "viewUndBusinessPlace";
            this.viewUndBusinessPlace.OptionsView.ShowDetailButtons = false;
            this.viewUndBusinessPlace.OptionsView.ShowGroupPanel = false;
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
            this.navBarItemImportSheet.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheet.ImageOptions.LargeImage")));
            this.navBarItemImportSheet.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheet.ImageOptions.SmallImage")));
            this.navBarItemImportSheet.Name = "navBarItemImportSheet";
            // 
            // UndertakingListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 472);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "UndertakingListForm";
            this.Text = "Gestão de Empreendimentos";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarUndertaking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids.Panel1)).EndInit();
            this.spliContainerGrids.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids.Panel2)).EndInit();
            this.spliContainerGrids.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGrids)).EndInit();
            this.spliContainerGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUndertaking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndertaking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUndBusinessPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndBusinessPlace)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainerGrids;
        private Obberel.UI.DataGrid gridUndertaking;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUndertaking;
        private Obberel.UI.DataGrid gridUndBusinessPlace;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUndBusinessPlace;
        internal DevExpress.XtraNavBar.NavBarControl navBarUndertaking;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupUndertakings;
        private DevExpress.XtraNavBar.NavBarItem navBarItemNew;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEdit;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRemove;
        private DevExpress.XtraNavBar.NavBarItem navBarItemView;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReload;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProducts;
        private DevExpress.XtraNavBar.NavBarItem navBarItemOrientation;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBlock;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemImportSheet;
    }
}
