namespace ContractOne.UI.Budget
{
    partial class TasksForm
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
            this.cmdOk = new Obberel.UI.Button();
            this.contractSplitContainer = new Obberel.UI.SpliContainer();
            this.navBarTask = new DevExpress.XtraNavBar.NavBarControl();
            this.tblTasks = new Obberel.UI.TabControl();
            this.partternPage = new DevExpress.XtraTab.XtraTabPage();
            this.txtFind = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.grdPattern = new Obberel.UI.DataGrid();
            this.viewPatterns = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.taskPage = new DevExpress.XtraTab.XtraTabPage();
            this.cmdEditCompostion = new Obberel.UI.Button();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtFindTask = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.grdItems = new Obberel.UI.DataGridTreeView();
            this.ctxMenuTasks = new Obberel.UI.ContextMenu();
            this.insemenuitemNewTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer)).BeginInit();
            this.contractSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTasks)).BeginInit();
            this.tblTasks.SuspendLayout();
            this.partternPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPatterns)).BeginInit();
            this.taskPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.ctxMenuTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 523);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "Fechar";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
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
            this.contractSplitContainer.Size = new System.Drawing.Size(945, 508);
            this.contractSplitContainer.SplitterPosition = 182;
            this.contractSplitContainer.TabIndex = 2;
            this.contractSplitContainer.Text = "spliContainer1";
            // 
            // navBarTask
            // 
            this.navBarTask.ActiveGroup = null;
            this.navBarTask.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarTask.ContentButtonHint = null;
            this.navBarTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarTask.Location = new System.Drawing.Point(0, 0);
            this.navBarTask.Name = "navBarTask";
            this.navBarTask.OptionsNavPane.ExpandedWidth = 200;
            this.navBarTask.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarTask.Size = new System.Drawing.Size(182, 508);
            this.navBarTask.StoreDefaultPaintStyleName = true;
            this.navBarTask.TabIndex = 0;
            this.navBarTask.Text = "Composição";
            this.navBarTask.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarTask_ActiveGroupChanged);
            // 
            // tblTasks
            // 
            this.tblTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblTasks.AppearancePage.Header.Options.UseTextOptions = true;
            this.tblTasks.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tblTasks.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tblTasks.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.tblTasks.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Vertical;
            this.tblTasks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tblTasks.Location = new System.Drawing.Point(0, 0);
            this.tblTasks.Name = "tblTasks";
            this.tblTasks.SelectedTabPage = this.partternPage;
            this.tblTasks.Size = new System.Drawing.Size(757, 508);
            this.tblTasks.TabIndex = 0;
            this.tblTasks.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.partternPage,
            this.taskPage});
            this.tblTasks.TabPageWidth = 100;
            this.tblTasks.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tblTasks_SelectedPageChanged);
            // 
            // partternPage
            // 
            this.partternPage.Controls.Add(this.txtFind);
            this.partternPage.Controls.Add(this.staticText1);
            this.partternPage.Controls.Add(this.grdPattern);
            this.partternPage.Controls.Add(this.labelControl1);
            this.partternPage.Name = "partternPage";
            this.partternPage.Size = new System.Drawing.Size(730, 501);
            this.partternPage.TabPageWidth = 120;
            this.partternPage.Text = "Composição de tarefas";
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.Location = new System.Drawing.Point(61, 7);
            this.txtFind.Name = "txtFind";
            this.txtFind.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFind.Properties.Appearance.Options.UseFont = true;
            this.txtFind.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFind.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFind.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFind.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFind.Properties.AutoHeight = false;
            this.txtFind.Properties.DisplayFormat.FormatString = "n0";
            this.txtFind.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Properties.EditFormat.FormatString = "n0";
            this.txtFind.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Size = new System.Drawing.Size(487, 17);
            this.txtFind.TabIndex = 8;
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtFind;
            this.staticText1.Location = new System.Drawing.Point(7, 7);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(54, 17);
            this.staticText1.TabIndex = 7;
            this.staticText1.Text = "Pesquisa";
            // 
            // grdPattern
            // 
            this.grdPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPattern.DontSavePosition = false;
            this.grdPattern.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdPattern.Location = new System.Drawing.Point(5, 36);
            this.grdPattern.MainView = this.viewPatterns;
            this.grdPattern.Name = "grdPattern";
            this.grdPattern.Size = new System.Drawing.Size(722, 462);
            this.grdPattern.TabIndex = 6;
            this.grdPattern.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewPatterns});
            // 
            // viewPatterns
            // 
            this.viewPatterns.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewPatterns.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewPatterns.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewPatterns.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewPatterns.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewPatterns.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewPatterns.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewPatterns.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewPatterns.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewPatterns.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewPatterns.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewPatterns.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewPatterns.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewPatterns.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewPatterns.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewPatterns.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewPatterns.GridControl = this.grdPattern;
            this.viewPatterns.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewPatterns.Name = "viewPatterns";
            this.viewPatterns.OptionsDetail.AllowZoomDetail = false;
            this.viewPatterns.OptionsDetail.EnableMasterViewMode = false;
            this.viewPatterns.OptionsDetail.ShowDetailTabs = false;
            this.viewPatterns.OptionsDetail.SmartDetailExpand = false;
            this.viewPatterns.OptionsView.ColumnAutoWidth = false;
            this.viewPatterns.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewPatterns_FocusedRowChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelControl1.Location = new System.Drawing.Point(583, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(144, 18);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Padrões de Tarefas";
            // 
            // taskPage
            // 
            this.taskPage.Controls.Add(this.cmdEditCompostion);
            this.taskPage.Controls.Add(this.labelControl2);
            this.taskPage.Controls.Add(this.txtFindTask);
            this.taskPage.Controls.Add(this.staticText2);
            this.taskPage.Controls.Add(this.grdItems);
            this.taskPage.Name = "taskPage";
            this.taskPage.Size = new System.Drawing.Size(730, 501);
            this.taskPage.TabPageWidth = 120;
            this.taskPage.Text = "Tarefas";
            // 
            // cmdEditCompostion
            // 
            this.cmdEditCompostion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditCompostion.Location = new System.Drawing.Point(604, 475);
            this.cmdEditCompostion.Name = "cmdEditCompostion";
            this.cmdEditCompostion.Size = new System.Drawing.Size(114, 23);
            this.cmdEditCompostion.TabIndex = 11;
            this.cmdEditCompostion.Text = "Editar Composição";
            this.cmdEditCompostion.Click += new System.EventHandler(this.cmdEditCompostion_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelControl2.Location = new System.Drawing.Point(666, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(57, 18);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Tarefas";
            // 
            // txtFindTask
            // 
            this.txtFindTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFindTask.Location = new System.Drawing.Point(66, 7);
            this.txtFindTask.Name = "txtFindTask";
            this.txtFindTask.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFindTask.Properties.Appearance.Options.UseFont = true;
            this.txtFindTask.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFindTask.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFindTask.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFindTask.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFindTask.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFindTask.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFindTask.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFindTask.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFindTask.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFindTask.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFindTask.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFindTask.Properties.AutoHeight = false;
            this.txtFindTask.Properties.DisplayFormat.FormatString = "f0";
            this.txtFindTask.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFindTask.Properties.EditFormat.FormatString = "f0";
            this.txtFindTask.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFindTask.Size = new System.Drawing.Size(554, 17);
            this.txtFindTask.TabIndex = 9;
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.txtFindTask;
            this.staticText2.Location = new System.Drawing.Point(13, 7);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(53, 17);
            this.staticText2.TabIndex = 8;
            this.staticText2.Text = "Pesquisa";
            // 
            // grdItems
            // 
            this.grdItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdItems.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.grdItems.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdItems.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.grdItems.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdItems.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdItems.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.grdItems.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdItems.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdItems.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.grdItems.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdItems.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdItems.ContextMenuStrip = this.ctxMenuTasks;
            this.grdItems.Location = new System.Drawing.Point(6, 33);
            this.grdItems.Name = "grdItems";
            this.grdItems.Size = new System.Drawing.Size(712, 436);
            this.grdItems.TabIndex = 7;
            this.grdItems.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.grdItems_NodeCellStyle);
            // 
            // ctxMenuTasks
            // 
            this.ctxMenuTasks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insemenuitemNewTask,
            this.toolStripMenuItem1,
            this.exportarToolStripMenuItem});
            this.ctxMenuTasks.Name = "contextMenu1";
            this.ctxMenuTasks.Size = new System.Drawing.Size(191, 54);
            // 
            // insemenuitemNewTask
            // 
            this.insemenuitemNewTask.Name = "insemenuitemNewTask";
            this.insemenuitemNewTask.Size = new System.Drawing.Size(190, 22);
            this.insemenuitemNewTask.Text = "Inserir Tarefa Subnível";
            this.insemenuitemNewTask.Click += new System.EventHandler(this.insemenuitemNewTask_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 6);
            // 
            // exportarToolStripMenuItem
            // 
            this.exportarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem});
            this.exportarToolStripMenuItem.Name = "exportarToolStripMenuItem";
            this.exportarToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.exportarToolStripMenuItem.Text = "Exportar";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // TasksForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 555);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.contractSplitContainer);
            this.Name = "TasksForm";
            this.Text = "Tarefas";
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer)).EndInit();
            this.contractSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTasks)).EndInit();
            this.tblTasks.ResumeLayout(false);
            this.partternPage.ResumeLayout(false);
            this.partternPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPatterns)).EndInit();
            this.taskPage.ResumeLayout(false);
            this.taskPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ctxMenuTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraNavBar.NavBarItem editTask;
        private DevExpress.XtraNavBar.NavBarItem editParttern;
        private Obberel.UI.Button cmdOk;
        internal Obberel.UI.SpliContainer contractSplitContainer;
        internal DevExpress.XtraNavBar.NavBarControl navBarTask;
        private Obberel.UI.ContextMenu ctxMenuTasks;
        private System.Windows.Forms.ToolStripMenuItem insemenuitemNewTask;
        internal Obberel.UI.TabControl tblTasks;
        private DevExpress.XtraTab.XtraTabPage partternPage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Obberel.UI.EditText txtFind;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.DataGrid grdPattern;
        internal DevExpress.XtraGrid.Views.Grid.GridView viewPatterns;
        private DevExpress.XtraTab.XtraTabPage taskPage;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private Obberel.UI.EditText txtFindTask;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.DataGridTreeView grdItems;
        private Obberel.UI.Button cmdEditCompostion;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
    }
}
