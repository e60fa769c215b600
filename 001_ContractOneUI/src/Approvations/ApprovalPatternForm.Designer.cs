namespace ContractOne.UI.Approvations
{
    public partial class ApprovalPatternForm
    {
        System.ComponentModel.IContainer components = null;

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
            cmdCancel = new Obberel.UI.Button();
            cmdOK = new Obberel.UI.Button();
            seqGrid = new Obberel.UI.DataGrid();
            seqView = new DevExpress.XtraGrid.Views.Grid.GridView();
            usersSplit = new Obberel.UI.SpliContainer();
            rangeAndSeqSplit = new Obberel.UI.SpliContainer();
            rangeGrid = new Obberel.UI.DataGrid();
            rangeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            rangeStatic = new Obberel.UI.StaticText();
            rangePanel = new System.Windows.Forms.Panel();
            hasRangeCheck = new Obberel.UI.CheckBox();
            isAutoCheck = new Obberel.UI.CheckBox();
            seqPanel = new System.Windows.Forms.Panel();
            cmdDown = new Obberel.UI.Button();
            cmdUp = new Obberel.UI.Button();
            seqStatic = new Obberel.UI.StaticText();
            userGrid = new Obberel.UI.DataGrid();
            userView = new DevExpress.XtraGrid.Views.Grid.GridView();
            userStatic = new Obberel.UI.StaticText();
            companyCombo = new Obberel.UI.ComboBox();
            companyStatic = new Obberel.UI.StaticText();
            appSplit = new Obberel.UI.SpliContainer();
            placeGrid = new Obberel.UI.DataGrid();
            placeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            placeStatic = new Obberel.UI.StaticText();
            summaryButton = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(seqGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(seqView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(usersSplit)).BeginInit();
            usersSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rangeAndSeqSplit)).BeginInit();
            rangeAndSeqSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rangeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeView)).BeginInit();
            rangePanel.SuspendLayout();
            seqPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(userGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(userView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(companyCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(appSplit)).BeginInit();
            appSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(placeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(placeView)).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(92, 454);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 14;
            cmdCancel.Text = "&Cancelar";
            cmdCancel.Click += CmdCancelClick;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdOK.Location = new System.Drawing.Point(11, 454);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 13;
            cmdOK.Text = "&OK";
            cmdOK.Click += CmdOkClick;
            // 
            // seqGrid
            // 
            seqGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            seqGrid.DontSavePosition = false;
            seqGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            seqGrid.Location = new System.Drawing.Point(0, 13);
            seqGrid.MainView = seqView;
            seqGrid.Name = "seqGrid";
            seqGrid.Size = new System.Drawing.Size(485, 100);
            seqGrid.TabIndex = 7;
            seqGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { seqView });
            // 
            // seqView
            // 
            seqView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            seqView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            seqView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            seqView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            seqView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            seqView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            seqView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            seqView.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(244, 231, 156);
            seqView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            seqView.Appearance.SelectedRow.Options.UseBackColor = true;
            seqView.Appearance.SelectedRow.Options.UseFont = true;
            seqView.GridControl = seqGrid;
            seqView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            seqView.Name = "seqView";
            seqView.OptionsCustomization.AllowColumnMoving = false;
            seqView.OptionsCustomization.AllowFilter = false;
            seqView.OptionsCustomization.AllowGroup = false;
            seqView.OptionsCustomization.AllowSort = false;
            seqView.OptionsView.ColumnAutoWidth = false;
            seqView.OptionsView.ShowGroupPanel = false;
            seqView.RowStyle += SeqViewRowStyle;
            // 
            // usersSplit
            // 
            usersSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            usersSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            usersSplit.Horizontal = false;
            usersSplit.Location = new System.Drawing.Point(0, 0);
            usersSplit.Name = "usersSplit";
            usersSplit.Panel1.Controls.Add(rangeAndSeqSplit);
            usersSplit.Panel1.Text = "Panel1";
            usersSplit.Panel2.Controls.Add(userGrid);
            usersSplit.Panel2.Controls.Add(userStatic);
            usersSplit.Panel2.Text = "Panel2";
            usersSplit.Size = new System.Drawing.Size(485, 416);
            usersSplit.SplitterPosition = 326;
            usersSplit.TabIndex = 19;
            usersSplit.Text = "spliContainer1";
            // 
            // rangeAndSeqSplit
            // 
            rangeAndSeqSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            rangeAndSeqSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            rangeAndSeqSplit.Horizontal = false;
            rangeAndSeqSplit.Location = new System.Drawing.Point(0, 0);
            rangeAndSeqSplit.Name = "rangeAndSeqSplit";
            // 
            // rangeAndSeqSplit.Panel1
            // 
            rangeAndSeqSplit.Panel1.Controls.Add(rangeGrid);
            rangeAndSeqSplit.Panel1.Controls.Add(rangeStatic);
            rangeAndSeqSplit.Panel1.Controls.Add(rangePanel);
            rangeAndSeqSplit.Panel1.Text = "Panel1";
            // 
            // rangeAndSeqSplit.Panel2
            // 
            rangeAndSeqSplit.Panel2.Controls.Add(seqGrid);
            rangeAndSeqSplit.Panel2.Controls.Add(seqPanel);
            rangeAndSeqSplit.Panel2.Controls.Add(seqStatic);
            rangeAndSeqSplit.Panel2.Text = "Panel2";
            rangeAndSeqSplit.Size = new System.Drawing.Size(485, 326);
            rangeAndSeqSplit.SplitterPosition = 181;
            rangeAndSeqSplit.TabIndex = 8;
            rangeAndSeqSplit.Text = "spliContainer2";
            // 
            // rangeGrid
            // 
            rangeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            rangeGrid.DontSavePosition = false;
            rangeGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            rangeGrid.Location = new System.Drawing.Point(0, 39);
            rangeGrid.MainView = rangeView;
            rangeGrid.Name = "rangeGrid";
            rangeGrid.Size = new System.Drawing.Size(485, 142);
            rangeGrid.TabIndex = 8;
            rangeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { rangeView });
            // 
            // rangeView
            // 
            rangeView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            rangeView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            rangeView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            rangeView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            rangeView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            rangeView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            rangeView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            rangeView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            rangeView.GridControl = rangeGrid;
            rangeView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            rangeView.Name = "rangeView";
            rangeView.OptionsCustomization.AllowGroup = false;
            rangeView.OptionsView.ColumnAutoWidth = false;
            rangeView.OptionsView.ShowGroupPanel = false;
            rangeView.CellValueChanged += RangeViewCellValueChanged;
            rangeView.ValidatingEditor += RangeViewValidatingEditor;
            // 
            // rangeStatic
            // 
            rangeStatic.Dock = System.Windows.Forms.DockStyle.Top;
            rangeStatic.LinkedTo = null;
            rangeStatic.Location = new System.Drawing.Point(0, 26);
            rangeStatic.Name = "rangeStatic";
            rangeStatic.Size = new System.Drawing.Size(485, 13);
            rangeStatic.TabIndex = 10;
            rangeStatic.Text = "Intervalo de Valores";
            // 
            // rangePanel
            // 
            rangePanel.Controls.Add(hasRangeCheck);
            rangePanel.Controls.Add(isAutoCheck);
            rangePanel.Dock = System.Windows.Forms.DockStyle.Top;
            rangePanel.Location = new System.Drawing.Point(0, 0);
            rangePanel.Name = "rangePanel";
            rangePanel.Size = new System.Drawing.Size(485, 26);
            rangePanel.TabIndex = 9;
            // 
            // hasRangeCheck
            // 
            hasRangeCheck.AutoSize = true;
            hasRangeCheck.DataSourceInformation = null;
            hasRangeCheck.Location = new System.Drawing.Point(89, 6);
            hasRangeCheck.Name = "hasRangeCheck";
            hasRangeCheck.Size = new System.Drawing.Size(123, 17);
            hasRangeCheck.TabIndex = 1;
            hasRangeCheck.Text = "Intervalo de Valores";
            hasRangeCheck.UseVisualStyleBackColor = true;
            hasRangeCheck.CheckedChanged += HasRangeCheckCheckedChanged;
            hasRangeCheck.Click += HasRangeCheckClick;
            // 
            // isAutoCheck
            // 
            isAutoCheck.AutoSize = true;
            isAutoCheck.DataSourceInformation = null;
            isAutoCheck.Location = new System.Drawing.Point(3, 6);
            isAutoCheck.Name = "isAutoCheck";
            isAutoCheck.Size = new System.Drawing.Size(80, 17);
            isAutoCheck.TabIndex = 0;
            isAutoCheck.Text = "Automático";
            isAutoCheck.UseVisualStyleBackColor = true;
            isAutoCheck.CheckedChanged += IsAutoCheckCheckedChanged;
            isAutoCheck.Click += IsAutoCheckClick;
            // 
            // seqPanel
            // 
            seqPanel.Controls.Add(cmdDown);
            seqPanel.Controls.Add(cmdUp);
            seqPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            seqPanel.Location = new System.Drawing.Point(0, 113);
            seqPanel.Name = "seqPanel";
            seqPanel.Size = new System.Drawing.Size(485, 26);
            seqPanel.TabIndex = 9;
            // 
            // cmdDown
            // 
            cmdDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdDown.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdDown.Location = new System.Drawing.Point(407, 2);
            cmdDown.Name = "cmdDown";
            cmdDown.Size = new System.Drawing.Size(75, 23);
            cmdDown.TabIndex = 15;
            cmdDown.Text = "Descer";
            cmdDown.Click += CmdDownClick;
            // 
            // cmdUp
            // 
            cmdUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdUp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdUp.Location = new System.Drawing.Point(326, 2);
            cmdUp.Name = "cmdUp";
            cmdUp.Size = new System.Drawing.Size(75, 23);
            cmdUp.TabIndex = 16;
            cmdUp.Text = "Subir";
            cmdUp.Click += CmdUpClick;
            // 
            // seqStatic
            // 
            seqStatic.Dock = System.Windows.Forms.DockStyle.Top;
            seqStatic.LinkedTo = null;
            seqStatic.Location = new System.Drawing.Point(0, 0);
            seqStatic.Name = "seqStatic";
            seqStatic.Size = new System.Drawing.Size(485, 13);
            seqStatic.TabIndex = 8;
            seqStatic.Text = "Níveis de Aprovação";
            // 
            // userGrid
            // 
            userGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            userGrid.DontSavePosition = false;
            userGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            userGrid.Location = new System.Drawing.Point(0, 13);
            userGrid.MainView = userView;
            userGrid.Name = "userGrid";
            userGrid.Size = new System.Drawing.Size(485, 71);
            userGrid.TabIndex = 4;
            userGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { userView });
            // 
            // userView
            // 
            userView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            userView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            userView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            userView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            userView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            userView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            userView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            userView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            userView.GridControl = userGrid;
            userView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            userView.Name = "userView";
            userView.OptionsDetail.AllowZoomDetail = false;
            userView.OptionsDetail.EnableMasterViewMode = false;
            userView.OptionsDetail.ShowDetailTabs = false;
            userView.OptionsView.ShowDetailButtons = false;
            userView.OptionsView.ShowGroupPanel = false;
            // 
            // userStatic
            // 
            userStatic.Dock = System.Windows.Forms.DockStyle.Top;
            userStatic.LinkedTo = null;
            userStatic.Location = new System.Drawing.Point(0, 0);
            userStatic.Name = "userStatic";
            userStatic.Size = new System.Drawing.Size(485, 13);
            userStatic.TabIndex = 5;
            userStatic.Text = "Aprovadores";
            // 
            // companyCombo
            // 
            companyCombo.DataSourceInformation = null;
            companyCombo.Location = new System.Drawing.Point(112, 10);
            companyCombo.Name = "companyCombo";
            companyCombo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            companyCombo.Properties.Appearance.Options.UseFont = true;
            companyCombo.Properties.AutoHeight = false;
            companyCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            companyCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            companyCombo.ShowTextCombo = Obberel.UI.eShowTextCombo.ComboTextKey;
            companyCombo.Size = new System.Drawing.Size(322, 17);
            companyCombo.TabIndex = 18;
            companyCombo.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // companyStatic
            // 
            companyStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            companyStatic.LinkedTo = companyCombo;
            companyStatic.Location = new System.Drawing.Point(14, 10);
            companyStatic.Name = "companyStatic";
            companyStatic.Size = new System.Drawing.Size(98, 17);
            companyStatic.TabIndex = 17;
            companyStatic.Text = "Empresa";
            // 
            // appSplit
            // 
            appSplit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            appSplit.Location = new System.Drawing.Point(11, 33);
            appSplit.Name = "appSplit";
            // 
            // appSplit.Panel1
            // 
            appSplit.Panel1.Controls.Add(placeGrid);
            appSplit.Panel1.Controls.Add(placeStatic);
            appSplit.Panel1.Text = "Panel1";
            // 
            // appSplit.Panel2
            // 
            appSplit.Panel2.Controls.Add(usersSplit);
            appSplit.Size = new System.Drawing.Size(733, 416);
            appSplit.SplitterPosition = 242;
            appSplit.TabIndex = 20;
            appSplit.Text = "spliContainer1";
            // 
            // placeGrid
            // 
            placeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            placeGrid.DontSavePosition = false;
            placeGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            placeGrid.Location = new System.Drawing.Point(0, 13);
            placeGrid.MainView = placeView;
            placeGrid.Name = "placeGrid";
            placeGrid.Padding = new System.Windows.Forms.Padding(5);
            placeGrid.Size = new System.Drawing.Size(242, 403);
            placeGrid.TabIndex = 8;
            placeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { placeView });
            // 
            // placeView
            // 
            placeView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            placeView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            placeView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            placeView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            placeView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            placeView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            placeView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            placeView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            placeView.GridControl = placeGrid;
            placeView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            placeView.Name = "placeView";
            placeView.OptionsCustomization.AllowGroup = false;
            placeView.OptionsDetail.AllowZoomDetail = false;
            placeView.OptionsDetail.EnableMasterViewMode = false;
            placeView.OptionsDetail.ShowDetailTabs = false;
            placeView.OptionsDetail.SmartDetailExpand = false;
            placeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            placeView.OptionsSelection.MultiSelect = true;
            placeView.OptionsView.ShowColumnHeaders = false;
            placeView.OptionsView.ShowDetailButtons = false;
            placeView.OptionsView.ShowGroupPanel = false;
            placeView.OptionsView.ShowIndicator = false;
            // 
            // placeStatic
            // 
            placeStatic.Dock = System.Windows.Forms.DockStyle.Top;
            placeStatic.LinkedTo = null;
            placeStatic.Location = new System.Drawing.Point(0, 0);
            placeStatic.Name = "placeStatic";
            placeStatic.Size = new System.Drawing.Size(242, 13);
            placeStatic.TabIndex = 11;
            placeStatic.Text = "Local de Aprovação";
            // 
            // summaryButton
            // 
            summaryButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            summaryButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            summaryButton.Location = new System.Drawing.Point(669, 455);
            summaryButton.Name = "summaryButton";
            summaryButton.Size = new System.Drawing.Size(75, 23);
            summaryButton.TabIndex = 14;
            summaryButton.Text = "Resumo";
            summaryButton.Visible = false;
            // 
            // ApprovalPatternForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(754, 490);
            Controls.Add(appSplit);
            Controls.Add(summaryButton);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Controls.Add(companyCombo);
            Controls.Add(companyStatic);
            Name = "ApprovalPatternForm";
            Text = "Modelo de Aprovação";
            ((System.ComponentModel.ISupportInitialize)(seqGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(seqView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(usersSplit)).EndInit();
            usersSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rangeAndSeqSplit)).EndInit();
            rangeAndSeqSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rangeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeView)).EndInit();
            rangePanel.ResumeLayout(false);
            rangePanel.PerformLayout();
            seqPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(userGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(userView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(companyCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(appSplit)).EndInit();
            appSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(placeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(placeView)).EndInit();
            ResumeLayout(false);
        }

        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.DataGrid seqGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView seqView;
        private Obberel.UI.SpliContainer usersSplit;
        private Obberel.UI.DataGrid userGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView userView;
        private Obberel.UI.ComboBox companyCombo;
        private Obberel.UI.StaticText companyStatic;
        private Obberel.UI.Button cmdUp;
        private Obberel.UI.Button cmdDown;
        private Obberel.UI.SpliContainer appSplit;
        private Obberel.UI.DataGrid placeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView placeView;
        private Obberel.UI.SpliContainer rangeAndSeqSplit;
        private Obberel.UI.DataGrid rangeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView rangeView;
        private System.Windows.Forms.Panel rangePanel;
        private Obberel.UI.CheckBox isAutoCheck;
        private Obberel.UI.CheckBox hasRangeCheck;
        private Obberel.UI.StaticText seqStatic;
        private Obberel.UI.StaticText userStatic;
        private Obberel.UI.StaticText rangeStatic;
        private Obberel.UI.StaticText placeStatic;
        private System.Windows.Forms.Panel seqPanel;
        private Obberel.UI.Button summaryButton;
    }
}
