namespace ContractOne.UI.Budget
{
    partial class BudgetsForm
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
            this.contractSplitContainer = new Obberel.UI.SpliContainer();
            this.navBarTask = new DevExpress.XtraNavBar.NavBarControl();
            this.tblTasks = new Obberel.UI.TabControl();
            this.budgetPage = new DevExpress.XtraTab.XtraTabPage();
            this.grdBudgets = new Obberel.UI.DataGrid();
            this.viewBudgets = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblFind = new Obberel.UI.StaticText();
            this.txtFindBudget = new Obberel.UI.EditText();
            this.stepsPage = new DevExpress.XtraTab.XtraTabPage();
            this.grdSteps = new Obberel.UI.DataGridTreeView();
            this.txtFindSteps = new Obberel.UI.EditText();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblContractId = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ctxMenuSteps = new Obberel.UI.ContextMenu();
            this.expandirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer)).BeginInit();
            this.contractSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTasks)).BeginInit();
            this.tblTasks.SuspendLayout();
            this.budgetPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBudgets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBudgets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindBudget.Properties)).BeginInit();
            this.stepsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindSteps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.ctxMenuSteps.SuspendLayout();
            this.SuspendLayout();
            // 
            // contractSplitContainer
            // 
            this.contractSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contractSplitContainer.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.contractSplitContainer.Location = new System.Drawing.Point(12, 9);
            this.contractSplitContainer.Name = "contractSplitContainer";
            this.contractSplitContainer.Panel1.Controls.Add(this.navBarTask);
            this.contractSplitContainer.Panel1.Text = "Panel1";
            this.contractSplitContainer.Panel2.Controls.Add(this.tblTasks);
            this.contractSplitContainer.Panel2.Text = "Panel2";
            this.contractSplitContainer.Size = new System.Drawing.Size(945, 454);
            this.contractSplitContainer.SplitterPosition = 182;
            this.contractSplitContainer.TabIndex = 3;
            this.contractSplitContainer.Text = "spliContainer1";
            // 
            // navBarTask
            // 
            this.navBarTask.ActiveGroup = null;
            this.navBarTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.navBarTask.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarTask.ContentButtonHint = null;
            this.navBarTask.Location = new System.Drawing.Point(0, 0);
            this.navBarTask.Name = "navBarTask";
            this.navBarTask.OptionsNavPane.ExpandedWidth = 182;
            this.navBarTask.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarTask.Size = new System.Drawing.Size(182, 451);
            this.navBarTask.StoreDefaultPaintStyleName = true;
            this.navBarTask.TabIndex = 0;
            this.navBarTask.Text = "Composição";
            // 
            // tblTasks
            // 
            this.tblTasks.AppearancePage.Header.Options.UseTextOptions = true;
            this.tblTasks.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tblTasks.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tblTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblTasks.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tblTasks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tblTasks.Location = new System.Drawing.Point(0, 0);
            this.tblTasks.Name = "tblTasks";
            this.tblTasks.SelectedTabPage = this.budgetPage;
            this.tblTasks.Size = new System.Drawing.Size(757, 454);
            this.tblTasks.TabIndex = 0;
            this.tblTasks.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.budgetPage,
            this.stepsPage});
            this.tblTasks.TabPageWidth = 75;
            this.tblTasks.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tblTasks_SelectedPageChanged);
            // 
            // budgetPage
            // 
            this.budgetPage.Controls.Add(this.grdBudgets);
            this.budgetPage.Controls.Add(this.labelControl1);
            this.budgetPage.Controls.Add(this.lblFind);
            this.budgetPage.Controls.Add(this.txtFindBudget);
            this.budgetPage.Name = "budgetPage";
            this.budgetPage.Size = new System.Drawing.Size(730, 447);
            this.budgetPage.TabPageWidth = 60;
            this.budgetPage.Text = "Orçamento";
            // 
            // grdBudgets
            // 
            this.grdBudgets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdBudgets.DontSavePosition = false;
            this.grdBudgets.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdBudgets.Location = new System.Drawing.Point(6, 28);
            this.grdBudgets.MainView = this.viewBudgets;
            this.grdBudgets.Name = "grdBudgets";
            this.grdBudgets.Size = new System.Drawing.Size(719, 416);
            this.grdBudgets.TabIndex = 8;
            this.grdBudgets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewBudgets,
            this.gridView2});
            // 
            // viewBudgets
            // 
            this.viewBudgets.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewBudgets.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewBudgets.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewBudgets.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewBudgets.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewBudgets.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewBudgets.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewBudgets.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewBudgets.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewBudgets.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewBudgets.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewBudgets.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewBudgets.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewBudgets.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewBudgets.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewBudgets.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewBudgets.GridControl = this.grdBudgets;
            this.viewBudgets.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewBudgets.Name = "viewBudgets";
            this.viewBudgets.OptionsDetail.AllowZoomDetail = false;
            this.viewBudgets.OptionsDetail.EnableMasterViewMode = false;
            this.viewBudgets.OptionsDetail.ShowDetailTabs = false;
            this.viewBudgets.OptionsDetail.SmartDetailExpand = false;
            this.viewBudgets.OptionsView.ColumnAutoWidth = false;
            this.viewBudgets.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewBudgets_FocusedRowChanged);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grdBudgets;
            this.gridView2.Name = "gridView2";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.labelControl1.Location = new System.Drawing.Point(640, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(82, 18);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Orçamento";
            // 
            // lblFind
            // 
            this.lblFind.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblFind.LinkedTo = this.txtFindBudget;
            this.lblFind.Location = new System.Drawing.Point(5, 5);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(63, 17);
            this.lblFind.TabIndex = 2;
            this.lblFind.Text = "Pesquisar";
            // 
            // txtFindBudget
            // 
            this.txtFindBudget.Location = new System.Drawing.Point(68, 5);
            this.txtFindBudget.Name = "txtFindBudget";
            this.txtFindBudget.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFindBudget.Properties.Appearance.Options.UseFont = true;
            this.txtFindBudget.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFindBudget.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFindBudget.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtFindBudget.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFindBudget.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFindBudget.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtFindBudget.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFindBudget.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFindBudget.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtFindBudget.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFindBudget.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFindBudget.Properties.AutoHeight = false;
            this.txtFindBudget.Properties.DisplayFormat.FormatString = "n0";
            this.txtFindBudget.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFindBudget.Properties.EditFormat.FormatString = "n0";
            this.txtFindBudget.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFindBudget.Size = new System.Drawing.Size(491, 17);
            this.txtFindBudget.TabIndex = 1;
            // 
            // stepsPage
            // 
            this.stepsPage.Controls.Add(this.grdSteps);
            this.stepsPage.Controls.Add(this.txtFindSteps);
            this.stepsPage.Controls.Add(this.labelControl2);
            this.stepsPage.Controls.Add(this.lblContractId);
            this.stepsPage.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepsPage.Name = "stepsPage";
            this.stepsPage.Size = new System.Drawing.Size(730, 447);
            this.stepsPage.Text = "Planilha";
            // 
            // grdSteps
            // 
            this.grdSteps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSteps.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdSteps.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdSteps.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdSteps.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdSteps.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdSteps.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdSteps.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdSteps.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdSteps.ContextMenuStrip = this.ctxMenuSteps;
            this.grdSteps.Location = new System.Drawing.Point(9, 30);
            this.grdSteps.Name = "grdSteps";
            this.grdSteps.Size = new System.Drawing.Size(713, 414);
            this.grdSteps.TabIndex = 13;
            this.grdSteps.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.grdSteps_NodeCellStyle);
            // 
            // txtFindSteps
            // 
            this.txtFindSteps.Location = new System.Drawing.Point(79, 3);
            this.txtFindSteps.Name = "txtFindSteps";
            this.txtFindSteps.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFindSteps.Properties.Appearance.Options.UseFont = true;
            this.txtFindSteps.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFindSteps.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFindSteps.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtFindSteps.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFindSteps.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFindSteps.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtFindSteps.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFindSteps.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFindSteps.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtFindSteps.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFindSteps.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFindSteps.Properties.AutoHeight = false;
            this.txtFindSteps.Properties.DisplayFormat.FormatString = "f0";
            this.txtFindSteps.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFindSteps.Properties.EditFormat.FormatString = "f0";
            this.txtFindSteps.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFindSteps.Size = new System.Drawing.Size(482, 17);
            this.txtFindSteps.TabIndex = 11;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.labelControl2.Location = new System.Drawing.Point(658, 1);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 18);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Planilha";
            // 
            // lblContractId
            // 
            this.lblContractId.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContractId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblContractId.LinkedTo = this.txtFindSteps;
            this.lblContractId.Location = new System.Drawing.Point(7, 3);
            this.lblContractId.Name = "lblContractId";
            this.lblContractId.Size = new System.Drawing.Size(72, 17);
            this.lblContractId.TabIndex = 2;
            this.lblContractId.Text = "Pesquisar";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 469);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "Fechar";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // ctxMenuSteps
            // 
            this.ctxMenuSteps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandirToolStripMenuItem,
            this.suprimirToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exportarToolStripMenuItem});
            this.ctxMenuSteps.Name = "ctxMenuSteps";
            this.ctxMenuSteps.Size = new System.Drawing.Size(153, 98);
            // 
            // expandirToolStripMenuItem
            // 
            this.expandirToolStripMenuItem.Name = "expandirToolStripMenuItem";
            this.expandirToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.expandirToolStripMenuItem.Text = "Expandir";
            this.expandirToolStripMenuItem.Click += new System.EventHandler(this.expandirToolStripMenuItem_Click);
            // 
            // suprimirToolStripMenuItem
            // 
            this.suprimirToolStripMenuItem.Name = "suprimirToolStripMenuItem";
            this.suprimirToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.suprimirToolStripMenuItem.Text = "Suprimir";
            this.suprimirToolStripMenuItem.Click += new System.EventHandler(this.suprimirToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // exportarToolStripMenuItem
            // 
            this.exportarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem});
            this.exportarToolStripMenuItem.Name = "exportarToolStripMenuItem";
            this.exportarToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportarToolStripMenuItem.Text = "Exportar";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // BudgetsForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 497);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.contractSplitContainer);
            this.Name = "BudgetsForm";
            this.Text = "Orçamento";
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer)).EndInit();
            this.contractSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTasks)).EndInit();
            this.tblTasks.ResumeLayout(false);
            this.budgetPage.ResumeLayout(false);
            this.budgetPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBudgets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBudgets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindBudget.Properties)).EndInit();
            this.stepsPage.ResumeLayout(false);
            this.stepsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindSteps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ctxMenuSteps.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraNavBar.NavBarItem editBudget;
        private DevExpress.XtraNavBar.NavBarItem editStep;
        internal Obberel.UI.SpliContainer contractSplitContainer;
        internal DevExpress.XtraNavBar.NavBarControl navBarTask;
        internal Obberel.UI.TabControl tblTasks;
        private DevExpress.XtraTab.XtraTabPage budgetPage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private Obberel.UI.StaticText lblFind;
        private Obberel.UI.EditText txtFindBudget;
        private DevExpress.XtraTab.XtraTabPage stepsPage;
        private Obberel.UI.EditText txtFindSteps;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private Obberel.UI.StaticText lblContractId;
        private Obberel.UI.Button cmdOk;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Obberel.UI.DataGridTreeView grdSteps;
        private Obberel.UI.DataGrid grdBudgets;
        internal DevExpress.XtraGrid.Views.Grid.GridView viewBudgets;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private Obberel.UI.ContextMenu ctxMenuSteps;
        private System.Windows.Forms.ToolStripMenuItem expandirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem suprimirToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
    }
}
