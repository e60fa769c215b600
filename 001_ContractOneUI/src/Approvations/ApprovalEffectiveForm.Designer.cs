namespace ContractOne.UI.Approvations
{
    partial class ApprovalEffectiveForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            this.toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.appSplit = new Obberel.UI.SpliContainer();
            this.placeGrid = new Obberel.UI.DataGrid();
            this.placeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.placeStatic = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDuplicate = new Obberel.UI.Button();
            this.btnCopyTo = new Obberel.UI.Button();
            this.CmdUpdate = new Obberel.UI.Button();
            this.CmdRemoveEffective = new Obberel.UI.Button();
            this.cmdNewEffective = new Obberel.UI.Button();
            this.grdEffective = new Obberel.UI.DataGrid();
            this.viewEffective = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            this.companyCombo = new Obberel.UI.ComboBox();
            this.companyStatic = new Obberel.UI.StaticText();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.appSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel1)).BeginInit();
            this.appSplit.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel2)).BeginInit();
            this.appSplit.Panel2.SuspendLayout();
            this.appSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.placeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEffective)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewEffective)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.SuspendLayout();
            // 
            // appSplit
            // 
            this.appSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.appSplit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.appSplit.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.appSplit.Location = new System.Drawing.Point(9, 27);
            this.appSplit.Name = "appSplit";
            // 
            // appSplit.Panel1
            // 
            this.appSplit.Panel1.Controls.Add(this.placeGrid);
            this.appSplit.Panel1.Controls.Add(this.placeStatic);
            this.appSplit.Panel1.Text = "Panel1";
            // 
            // appSplit.Panel2
            // 
            this.appSplit.Panel2.Controls.Add(this.staticText1);
            this.appSplit.Panel2.Controls.Add(this.panel1);
            this.appSplit.Panel2.Controls.Add(this.grdEffective);
            this.appSplit.Size = new System.Drawing.Size(594, 263);
            this.appSplit.SplitterPosition = 166;
            this.appSplit.TabIndex = 38;
            this.appSplit.Text = "spliContainer1";
            // 
            // placeGrid
            // 
            this.placeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.placeGrid.DontSavePosition = false;
            this.placeGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.placeGrid.Location = new System.Drawing.Point(0, 13);
            this.placeGrid.MainView = this.placeView;
            this.placeGrid.Name = "placeGrid";
            this.placeGrid.Padding = new System.Windows.Forms.Padding(5);
            this.placeGrid.Size = new System.Drawing.Size(166, 246);
            this.placeGrid.TabIndex = 8;
            this.placeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.placeView});
            // 
            // placeView
            // 
            this.placeView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.placeView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.placeView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.placeView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.placeView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.placeView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.placeView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.placeView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.placeView.GridControl = this.placeGrid;
            this.placeView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.placeView.Name = "placeView";
            this.placeView.OptionsCustomization.AllowGroup = false;
            this.placeView.OptionsDetail.AllowZoomDetail = false;
            this.placeView.OptionsDetail.EnableMasterViewMode = false;
            this.placeView.OptionsDetail.ShowDetailTabs = false;
            this.placeView.OptionsDetail.SmartDetailExpand = false;
            this.placeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.placeView.OptionsSelection.MultiSelect = true;
            this.placeView.OptionsView.ShowColumnHeaders = false;
            this.placeView.OptionsView.ShowDetailButtons = false;
            this.placeView.OptionsView.ShowGroupPanel = false;
            this.placeView.OptionsView.ShowIndicator = false;
            // 
            // placeStatic
            // 
            this.placeStatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.placeStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.placeStatic.LinkedTo = null;
            this.placeStatic.Location = new System.Drawing.Point(0, 0);
            this.placeStatic.Name = "placeStatic";
            this.placeStatic.Size = new System.Drawing.Size(166, 13);
            this.placeStatic.TabIndex = 11;
            this.placeStatic.Text = "Local de Aprovação";
            // 
            // staticText1
            // 
            this.staticText1.Dock = System.Windows.Forms.DockStyle.Top;
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = null;
            this.staticText1.Location = new System.Drawing.Point(0, 0);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(418, 13);
            this.staticText1.TabIndex = 12;
            this.staticText1.Text = "Vigência";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnDuplicate);
            this.panel1.Controls.Add(this.btnCopyTo);
            this.panel1.Controls.Add(this.CmdUpdate);
            this.panel1.Controls.Add(this.CmdRemoveEffective);
            this.panel1.Controls.Add(this.cmdNewEffective);
            this.panel1.Location = new System.Drawing.Point(0, 227);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(422, 29);
            this.panel1.TabIndex = 10;
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDuplicate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDuplicate.Location = new System.Drawing.Point(10, 3);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(75, 23);
            this.btnDuplicate.TabIndex = 35;
            this.btnDuplicate.Text = "Duplicar";
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // btnCopyTo
            // 
            this.btnCopyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyTo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyTo.Location = new System.Drawing.Point(91, 3);
            this.btnCopyTo.Name = "btnCopyTo";
            this.btnCopyTo.Size = new System.Drawing.Size(83, 23);
            this.btnCopyTo.TabIndex = 37;
            this.btnCopyTo.Text = "Copiar Para";
            this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
            // 
            // CmdUpdate
            // 
            this.CmdUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmdUpdate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdUpdate.Location = new System.Drawing.Point(261, 3);
            this.CmdUpdate.Name = "CmdUpdate";
            this.CmdUpdate.Size = new System.Drawing.Size(75, 23);
            this.toolTipItem2.Text = "Apenas vigências que não tenham processos relacionados podem ser editadas. Caso h" +
    "aja algum documento relacionado a vigência selecionada ela estará disponível ape" +
    "nas para visualização.";
            superToolTip1.Items.Add(this.toolTipItem2);
            this.CmdUpdate.SuperTip = superToolTip1;
            this.CmdUpdate.TabIndex = 36;
            this.CmdUpdate.Text = "Editar";
            this.CmdUpdate.Click += new System.EventHandler(this.CmdUpdate_Click);
            // 
            // CmdRemoveEffective
            // 
            this.CmdRemoveEffective.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmdRemoveEffective.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdRemoveEffective.Location = new System.Drawing.Point(342, 3);
            this.CmdRemoveEffective.Name = "CmdRemoveEffective";
            this.CmdRemoveEffective.Size = new System.Drawing.Size(75, 23);
            this.CmdRemoveEffective.TabIndex = 35;
            this.CmdRemoveEffective.Text = "Remover";
            this.CmdRemoveEffective.Click += new System.EventHandler(this.CmdRemoveEffective_Click);
            // 
            // cmdNewEffective
            // 
            this.cmdNewEffective.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNewEffective.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdNewEffective.Location = new System.Drawing.Point(180, 3);
            this.cmdNewEffective.Name = "cmdNewEffective";
            this.cmdNewEffective.Size = new System.Drawing.Size(75, 23);
            this.cmdNewEffective.TabIndex = 34;
            this.cmdNewEffective.Text = "Novo";
            this.cmdNewEffective.Click += new System.EventHandler(this.cmdNewEffective_Click);
            // 
            // grdEffective
            // 
            this.grdEffective.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdEffective.DontSavePosition = false;
            this.grdEffective.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdEffective.Location = new System.Drawing.Point(0, 16);
            this.grdEffective.MainView = this.viewEffective;
            this.grdEffective.Name = "grdEffective";
            this.grdEffective.Size = new System.Drawing.Size(417, 208);
            this.grdEffective.TabIndex = 9;
            this.grdEffective.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewEffective});
            // 
            // viewEffective
            // 
            this.viewEffective.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewEffective.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewEffective.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewEffective.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewEffective.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewEffective.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewEffective.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewEffective.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewEffective.GridControl = this.grdEffective;
            this.viewEffective.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewEffective.Name = "viewEffective";
            this.viewEffective.OptionsCustomization.AllowGroup = false;
            this.viewEffective.OptionsDetail.EnableMasterViewMode = false;
            this.viewEffective.OptionsView.ColumnAutoWidth = false;
            this.viewEffective.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(9, 306);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 33;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // companyCombo
            // 
            this.companyCombo.DataSourceInformation = null;
            this.companyCombo.Location = new System.Drawing.Point(104, 6);
            this.companyCombo.Name = "companyCombo";
            this.companyCombo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.companyCombo.Properties.Appearance.Options.UseFont = true;
            this.companyCombo.Properties.AutoHeight = false;
            this.companyCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.companyCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.companyCombo.ShowTextCombo = Obberel.UI.eShowTextCombo.Nickname;
            this.companyCombo.Size = new System.Drawing.Size(322, 17);
            this.companyCombo.TabIndex = 37;
            this.companyCombo.ValueAlign = Obberel.UI.eValueAlign.ValueLeft;
            // 
            // companyStatic
            // 
            this.companyStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.companyStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.companyStatic.LinkedTo = this.companyCombo;
            this.companyStatic.Location = new System.Drawing.Point(6, 6);
            this.companyStatic.Name = "companyStatic";
            this.companyStatic.Size = new System.Drawing.Size(98, 17);
            this.companyStatic.TabIndex = 36;
            this.companyStatic.Text = "Empresa";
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
            // ApprovalEffectiveForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 345);
            this.Controls.Add(this.appSplit);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.companyCombo);
            this.Controls.Add(this.companyStatic);
            this.IconOptions.ShowIcon = false;
            this.Name = "ApprovalEffectiveForm";
            this.Text = "Modelo de Aprovação";
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel1)).EndInit();
            this.appSplit.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appSplit.Panel2)).EndInit();
            this.appSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appSplit)).EndInit();
            this.appSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.placeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeView)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEffective)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewEffective)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.SpliContainer appSplit;
        private Obberel.UI.DataGrid placeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView placeView;
        private Obberel.UI.StaticText placeStatic;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.ComboBox companyCombo;
        private Obberel.UI.StaticText companyStatic;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Obberel.UI.DataGrid grdEffective;
        private DevExpress.XtraGrid.Views.Grid.GridView viewEffective;
        private System.Windows.Forms.Panel panel1;
        private Obberel.UI.Button cmdNewEffective;
        private Obberel.UI.StaticText staticText1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private Obberel.UI.Button CmdRemoveEffective;
        private Obberel.UI.Button CmdUpdate;
        private Obberel.UI.Button btnCopyTo;
        private DevExpress.Utils.ToolTipItem toolTipItem2;
        private Obberel.UI.Button btnDuplicate;
    }
}
