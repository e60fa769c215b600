namespace ContractOne.UI.Approvations
{
    public partial class ApprovalModelForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.Button cmdCancel;
        private System.Windows.Forms.Panel seqPanel;
        private Obberel.UI.SpliContainer usersSplit;
        private Obberel.UI.DataGrid seqGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView seqView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private Obberel.UI.SpliContainer rangeAndSeqSplit;
        private Obberel.UI.DataGrid rangeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView rangeView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private Obberel.UI.StaticText rangeStatic;
        private Obberel.UI.Button cmdDown;
        private Obberel.UI.Button cmdUp;
        private Obberel.UI.StaticText seqStatic;
        private Obberel.UI.DataGrid userGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView userView;
        private Obberel.UI.StaticText userStatic;
        private System.Windows.Forms.Panel StaticRangePanel;
        private Obberel.UI.CheckBox isAutoCheck;
        private Obberel.UI.CheckBox hasRangeCheck;
        private Obberel.UI.StaticText lblEffective;
        private System.Windows.Forms.Panel panel1;
        private Obberel.UI.EditDateTime txtEffectiveDate;
        private Obberel.UI.CheckBox chkAppQuery;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.seqPanel = new System.Windows.Forms.Panel();
            this.usersSplit = new Obberel.UI.SpliContainer();
            this.rangeAndSeqSplit = new Obberel.UI.SpliContainer();
            this.rangeGrid = new Obberel.UI.DataGrid();
            this.rangeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rangeStatic = new Obberel.UI.StaticText();
            this.cmdDown = new Obberel.UI.Button();
            this.seqGrid = new Obberel.UI.DataGrid();
            this.seqView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdUp = new Obberel.UI.Button();
            this.seqStatic = new Obberel.UI.StaticText();
            this.userGrid = new Obberel.UI.DataGrid();
            this.userView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.userStatic = new Obberel.UI.StaticText();
            this.StaticRangePanel = new System.Windows.Forms.Panel();
            this.isAutoCheck = new Obberel.UI.CheckBox();
            this.hasRangeCheck = new Obberel.UI.CheckBox();
            this.lblEffective = new Obberel.UI.StaticText();
            this.txtEffectiveDate = new Obberel.UI.EditDateTime();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkAppQuery = new Obberel.UI.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            this.seqPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usersSplit)).BeginInit();
            this.usersSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rangeAndSeqSplit)).BeginInit();
            this.rangeAndSeqSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rangeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seqGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seqView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userView)).BeginInit();
            this.StaticRangePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            this.gridView2.Name = "gridView2";
            // 
            // gridView3
            // 
            this.gridView3.Name = "gridView3";
            // 
            // gridView4
            // 
            this.gridView4.Name = "gridView4";
            // 
            // gridView5
            // 
            this.gridView5.Name = "gridView5";
            // 
            // gridView6
            // 
            this.gridView6.Name = "gridView6";
            // 
            // gridView7
            // 
            this.gridView7.Name = "gridView7";
            // 
            // gridView8
            // 
            this.gridView8.Name = "gridView8";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(5, 11);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 15;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.CmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(86, 11);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 16;
            this.cmdCancel.Text = "&Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
            // 
            // seqPanel
            // 
            this.seqPanel.AccessibleName = "staticBtn";
            this.seqPanel.Controls.Add(this.cmdCancel);
            this.seqPanel.Controls.Add(this.cmdOK);
            this.seqPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seqPanel.Location = new System.Drawing.Point(0, 423);
            this.seqPanel.Name = "seqPanel";
            this.seqPanel.Size = new System.Drawing.Size(784, 39);
            this.seqPanel.TabIndex = 10;
            // 
            // usersSplit
            // 
            this.usersSplit.AccessibleName = "staticBtn";
            this.usersSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.usersSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.usersSplit.Horizontal = false;
            this.usersSplit.Location = new System.Drawing.Point(0, 3);
            this.usersSplit.Name = "usersSplit";
            // 
            // usersSplit.Panel1
            // 
            this.usersSplit.Panel1.Controls.Add(this.rangeAndSeqSplit);
            this.usersSplit.Panel1.Text = "Panel1";
            // 
            // usersSplit.Panel2
            // 
            this.usersSplit.Panel2.Controls.Add(this.userGrid);
            this.usersSplit.Panel2.Controls.Add(this.userStatic);
            this.usersSplit.Panel2.Text = "Panel2";
            this.usersSplit.Size = new System.Drawing.Size(784, 377);
            this.usersSplit.SplitterPosition = 264;
            this.usersSplit.TabIndex = 24;
            this.usersSplit.Text = "spliContainer1";
            // 
            // rangeAndSeqSplit
            // 
            this.rangeAndSeqSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rangeAndSeqSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.rangeAndSeqSplit.Horizontal = false;
            this.rangeAndSeqSplit.Location = new System.Drawing.Point(0, 0);
            this.rangeAndSeqSplit.Name = "rangeAndSeqSplit";
            // 
            // rangeAndSeqSplit.Panel1
            // 
            this.rangeAndSeqSplit.Panel1.Controls.Add(this.rangeGrid);
            this.rangeAndSeqSplit.Panel1.Controls.Add(this.rangeStatic);
            this.rangeAndSeqSplit.Panel1.Text = "Panel1";
            // 
            // rangeAndSeqSplit.Panel2
            // 
            this.rangeAndSeqSplit.Panel2.Controls.Add(this.cmdDown);
            this.rangeAndSeqSplit.Panel2.Controls.Add(this.seqGrid);
            this.rangeAndSeqSplit.Panel2.Controls.Add(this.cmdUp);
            this.rangeAndSeqSplit.Panel2.Controls.Add(this.seqStatic);
            this.rangeAndSeqSplit.Panel2.Text = "Panel2";
            this.rangeAndSeqSplit.Size = new System.Drawing.Size(784, 264);
            this.rangeAndSeqSplit.SplitterPosition = 132;
            this.rangeAndSeqSplit.TabIndex = 8;
            this.rangeAndSeqSplit.Text = "spliContainer2";
            // 
            // rangeGrid
            // 
            this.rangeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rangeGrid.DontSavePosition = false;
            this.rangeGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.rangeGrid.Location = new System.Drawing.Point(0, 14);
            this.rangeGrid.MainView = this.rangeView;
            this.rangeGrid.Name = "rangeGrid";
            this.rangeGrid.Size = new System.Drawing.Size(784, 118);
            this.rangeGrid.TabIndex = 8;
            this.rangeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.rangeView,
            this.gridView9,
            this.gridView13,
            this.gridView11});
            // 
            // rangeView
            // 
            this.rangeView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.rangeView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.rangeView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.rangeView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.rangeView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.rangeView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.rangeView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.rangeView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.rangeView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.rangeView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.rangeView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.rangeView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.rangeView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.rangeView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.rangeView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.rangeView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.rangeView.GridControl = this.rangeGrid;
            this.rangeView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.rangeView.Name = "rangeView";
            this.rangeView.OptionsCustomization.AllowGroup = false;
            this.rangeView.OptionsView.ColumnAutoWidth = false;
            this.rangeView.OptionsView.ShowGroupPanel = false;
            this.rangeView.ValidatingEditor += RangeView_ValidatingEditor;
            // 
            // gridView9
            // 
            this.gridView9.GridControl = this.rangeGrid;
            this.gridView9.Name = "gridView9";
            // 
            // gridView13
            // 
            this.gridView13.GridControl = this.rangeGrid;
            this.gridView13.Name = "gridView13";
            // 
            // gridView11
            // 
            this.gridView11.GridControl = this.rangeGrid;
            this.gridView11.Name = "gridView11";
            // 
            // rangeStatic
            // 
            this.rangeStatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.rangeStatic.LinkedTo = null;
            this.rangeStatic.Location = new System.Drawing.Point(0, 0);
            this.rangeStatic.Name = "rangeStatic";
            this.rangeStatic.Size = new System.Drawing.Size(784, 14);
            this.rangeStatic.TabIndex = 10;
            this.rangeStatic.Text = "Intervalo de Valores";
            // 
            // cmdDown
            // 
            this.cmdDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDown.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdDown.Location = new System.Drawing.Point(700, 100);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(75, 23);
            this.cmdDown.TabIndex = 15;
            this.cmdDown.Text = "Descer";
            this.cmdDown.Click += new System.EventHandler(this.CmdDown_Click);
            // 
            // seqGrid
            // 
            this.seqGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.seqGrid.DontSavePosition = false;
            this.seqGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.seqGrid.Location = new System.Drawing.Point(0, 16);
            this.seqGrid.MainView = this.seqView;
            this.seqGrid.Name = "seqGrid";
            this.seqGrid.Size = new System.Drawing.Size(784, 81);
            this.seqGrid.TabIndex = 7;
            this.seqGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.seqView,
            this.gridView12,
            this.gridView10});
            // 
            // seqView
            // 
            this.seqView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.seqView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.seqView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.seqView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.seqView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.seqView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.seqView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.seqView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.seqView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.seqView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.seqView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.seqView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.seqView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.seqView.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.seqView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.seqView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.seqView.Appearance.SelectedRow.Options.UseFont = true;
            this.seqView.GridControl = this.seqGrid;
            this.seqView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.seqView.Name = "seqView";
            this.seqView.OptionsCustomization.AllowColumnMoving = false;
            this.seqView.OptionsCustomization.AllowFilter = false;
            this.seqView.OptionsCustomization.AllowGroup = false;
            this.seqView.OptionsCustomization.AllowSort = false;
            this.seqView.OptionsView.ColumnAutoWidth = false;
            this.seqView.OptionsView.ShowGroupPanel = false;
            this.seqView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.SeqViewRowStyle);
            // 
            // gridView12
            // 
            this.gridView12.GridControl = this.seqGrid;
            this.gridView12.Name = "gridView12";
            // 
            // gridView10
            // 
            this.gridView10.GridControl = this.seqGrid;
            this.gridView10.Name = "gridView10";
            // 
            // cmdUp
            // 
            this.cmdUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdUp.Location = new System.Drawing.Point(619, 100);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(75, 23);
            this.cmdUp.TabIndex = 16;
            this.cmdUp.Text = "Subir";
            this.cmdUp.Click += new System.EventHandler(this.CmdUp_Click);
            // 
            // seqStatic
            // 
            this.seqStatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.seqStatic.LinkedTo = null;
            this.seqStatic.Location = new System.Drawing.Point(0, 0);
            this.seqStatic.Name = "seqStatic";
            this.seqStatic.Size = new System.Drawing.Size(784, 13);
            this.seqStatic.TabIndex = 8;
            this.seqStatic.Text = "Níveis de Aprovação";
            // 
            // userGrid
            // 
            this.userGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userGrid.DontSavePosition = false;
            this.userGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.userGrid.Location = new System.Drawing.Point(0, 13);
            this.userGrid.MainView = this.userView;
            this.userGrid.Name = "userGrid";
            this.userGrid.Size = new System.Drawing.Size(784, 94);
            this.userGrid.TabIndex = 4;
            this.userGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.userView});
            // 
            // userView
            // 
            this.userView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.userView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.userView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.userView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.userView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.userView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.userView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.userView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.userView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.userView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.userView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.userView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.userView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.userView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.userView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.userView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.userView.GridControl = this.userGrid;
            this.userView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.userView.Name = "userView";
            this.userView.OptionsDetail.AllowZoomDetail = false;
            this.userView.OptionsDetail.EnableMasterViewMode = false;
            this.userView.OptionsDetail.ShowDetailTabs = false;
            this.userView.OptionsView.ShowDetailButtons = false;
            this.userView.OptionsView.ShowGroupPanel = false;
            // 
            // userStatic
            // 
            this.userStatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.userStatic.LinkedTo = null;
            this.userStatic.Location = new System.Drawing.Point(0, 0);
            this.userStatic.Name = "userStatic";
            this.userStatic.Size = new System.Drawing.Size(784, 13);
            this.userStatic.TabIndex = 5;
            this.userStatic.Text = "Aprovadores";
            // 
            // StaticRangePanel
            // 
            this.StaticRangePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StaticRangePanel.Controls.Add(this.usersSplit);
            this.StaticRangePanel.Location = new System.Drawing.Point(0, 34);
            this.StaticRangePanel.Name = "StaticRangePanel";
            this.StaticRangePanel.Size = new System.Drawing.Size(784, 383);
            this.StaticRangePanel.TabIndex = 11;
            // 
            // isAutoCheck
            // 
            this.isAutoCheck.AutoSize = true;
            this.isAutoCheck.DataSourceInformation = null;
            this.isAutoCheck.Location = new System.Drawing.Point(174, 5);
            this.isAutoCheck.Name = "isAutoCheck";
            this.isAutoCheck.Size = new System.Drawing.Size(80, 17);
            this.isAutoCheck.TabIndex = 13;
            this.isAutoCheck.Text = "Automático";
            this.isAutoCheck.UseVisualStyleBackColor = true;
            this.isAutoCheck.CheckedChanged += new System.EventHandler(this.IsAutoCheckCheckedChanged);
            this.isAutoCheck.Click += new System.EventHandler(this.IsAutoCheckClick);
            // 
            // hasRangeCheck
            // 
            this.hasRangeCheck.AutoSize = true;
            this.hasRangeCheck.DataSourceInformation = null;
            this.hasRangeCheck.Location = new System.Drawing.Point(260, 5);
            this.hasRangeCheck.Name = "hasRangeCheck";
            this.hasRangeCheck.Size = new System.Drawing.Size(123, 17);
            this.hasRangeCheck.TabIndex = 14;
            this.hasRangeCheck.Text = "Intervalo de Valores";
            this.hasRangeCheck.UseVisualStyleBackColor = true;
            this.hasRangeCheck.CheckedChanged += new System.EventHandler(this.HasRangeCheckCheckedChanged);
            this.hasRangeCheck.Click += new System.EventHandler(this.HasRangeCheckClick);
            // 
            // lblEffective
            // 
            this.lblEffective.LinkedTo = this.txtEffectiveDate;
            this.lblEffective.Location = new System.Drawing.Point(3, 3);
            this.lblEffective.Name = "lblEffective";
            this.lblEffective.Size = new System.Drawing.Size(64, 20);
            this.lblEffective.TabIndex = 12;
            this.lblEffective.Text = "Vigência";
            // 
            // txtEffectiveDate
            // 
            this.txtEffectiveDate.DataSourceInformation = null;
            this.txtEffectiveDate.EditValue = null;
            this.txtEffectiveDate.Location = new System.Drawing.Point(67, 3);
            this.txtEffectiveDate.Name = "txtEffectiveDate";
            this.txtEffectiveDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtEffectiveDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtEffectiveDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // 
            // 
            // 
            this.txtEffectiveDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEffectiveDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEffectiveDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEffectiveDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEffectiveDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEffectiveDate.Size = new System.Drawing.Size(100, 20);
            this.txtEffectiveDate.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkAppQuery);
            this.panel1.Controls.Add(this.txtEffectiveDate);
            this.panel1.Controls.Add(this.lblEffective);
            this.panel1.Controls.Add(this.hasRangeCheck);
            this.panel1.Controls.Add(this.isAutoCheck);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(781, 28);
            this.panel1.TabIndex = 0;
            // 
            // chkAppQuery
            // 
            this.chkAppQuery.AutoSize = true;
            this.chkAppQuery.DataSourceInformation = null;
            this.chkAppQuery.Location = new System.Drawing.Point(389, 5);
            this.chkAppQuery.Name = "chkAppQuery";
            this.chkAppQuery.Size = new System.Drawing.Size(68, 17);
            this.chkAppQuery.TabIndex = 16;
            this.chkAppQuery.Text = "Consulta";
            this.chkAppQuery.UseVisualStyleBackColor = true;
            this.chkAppQuery.CheckedChanged += new System.EventHandler(this.chkAppQuery_CheckedChanged);
            // 
            // ApprovalModelForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.StaticRangePanel);
            this.Controls.Add(this.seqPanel);
            this.Name = "ApprovalModelForm";
            this.Text = "Editar Modelo de Aprovação";
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            this.seqPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usersSplit)).EndInit();
            this.usersSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rangeAndSeqSplit)).EndInit();
            this.rangeAndSeqSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rangeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seqGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seqView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userView)).EndInit();
            this.StaticRangePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
