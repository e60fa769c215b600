namespace ContractOne.UI.Approvations
{
    partial class ApprovalSubstituteForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.chkHideLines = new Obberel.UI.CheckBox();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.gridAppSubstPattern = new Obberel.UI.DataGrid();
            this.viewAppSubstPattern = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSubstPattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSubstPattern)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(90, 382);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 21);
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(9, 382);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 21);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // chkHideLines
            // 
            this.chkHideLines.AutoSize = true;
            this.chkHideLines.DataSourceInformation = null;
            this.chkHideLines.Location = new System.Drawing.Point(9, 5);
            this.chkHideLines.Name = "chkHideLines";
            this.chkHideLines.Size = new System.Drawing.Size(286, 17);
            this.chkHideLines.TabIndex = 11;
            this.chkHideLines.Text = "Ocultar linhas com data final inferior a data do sistema";
            this.chkHideLines.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.gridAppSubstPattern);
            this.groupBox1.Location = new System.Drawing.Point(8, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(783, 347);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // gridAppSubstPattern
            // 
            this.gridAppSubstPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAppSubstPattern.DontSavePosition = false;
            this.gridAppSubstPattern.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppSubstPattern.Location = new System.Drawing.Point(5, 11);
            this.gridAppSubstPattern.MainView = this.viewAppSubstPattern;
            this.gridAppSubstPattern.Name = "gridAppSubstPattern";
            this.gridAppSubstPattern.Size = new System.Drawing.Size(772, 330);
            this.gridAppSubstPattern.TabIndex = 9;
            this.gridAppSubstPattern.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppSubstPattern});
            // 
            // viewAppSubstPattern
            // 
            this.viewAppSubstPattern.GridControl = this.gridAppSubstPattern;
            this.viewAppSubstPattern.Name = "viewAppSubstPattern";
            this.viewAppSubstPattern.OptionsView.ColumnAutoWidth = false;
            this.viewAppSubstPattern.OptionsView.ShowDetailButtons = false;
            this.viewAppSubstPattern.OptionsView.ShowGroupPanel = false;
            // 
            // ApprovalSubstituteForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 415);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkHideLines);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Name = "ApprovalSubstituteForm";
            this.Text = "Aprovador Substituto";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSubstPattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSubstPattern)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.CheckBox chkHideLines;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.DataGrid gridAppSubstPattern;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppSubstPattern;
    }
}
