namespace ContractOne.UI.Helpers
{
    partial class UserFieldControl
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
            this.gridUserField = new DevExpress.XtraGrid.GridControl();
            this.viewUserField = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridUserField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUserField)).BeginInit();
            this.SuspendLayout();
            // 
            // gridUserField
            // 
            this.gridUserField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUserField.Location = new System.Drawing.Point(0, 0);
            this.gridUserField.MainView = this.viewUserField;
            this.gridUserField.Name = "gridUserField";
            this.gridUserField.Size = new System.Drawing.Size(287, 254);
            this.gridUserField.TabIndex = 0;
            this.gridUserField.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUserField});
            // 
            // viewUserField
            // 
            this.viewUserField.GridControl = this.gridUserField;
            this.viewUserField.Name = "viewUserField";
            this.viewUserField.OptionsView.ColumnAutoWidth = false;
            this.viewUserField.OptionsView.ShowDetailButtons = false;
            this.viewUserField.OptionsView.ShowFooter = true;
            this.viewUserField.OptionsView.ShowGroupPanel = false;
            // 
            // UserFieldControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridUserField);
            this.Name = "UserFieldControl";
            this.Size = new System.Drawing.Size(287, 254);
            ((System.ComponentModel.ISupportInitialize)(this.gridUserField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUserField)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.Views.Grid.GridView viewUserField;
        public DevExpress.XtraGrid.GridControl gridUserField;
    }
}
