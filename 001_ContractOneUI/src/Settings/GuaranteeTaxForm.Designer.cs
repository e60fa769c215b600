namespace ContractOne.UI.Settings
{
    partial class GuaranteeTaxForm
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
            this.grdGuaranteeTax = new Obberel.UI.DataGrid();
            this.ViewGuaranteeTax = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdGuaranteeTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViewGuaranteeTax)).BeginInit();
            this.SuspendLayout();
            // 
            // grdGuaranteeTax
            // 
            this.grdGuaranteeTax.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdGuaranteeTax.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdGuaranteeTax.Location = new System.Drawing.Point(8, 8);
            this.grdGuaranteeTax.MainView = this.ViewGuaranteeTax;
            this.grdGuaranteeTax.Name = "grdGuaranteeTax";
            this.grdGuaranteeTax.Size = new System.Drawing.Size(609, 362);
            this.grdGuaranteeTax.TabIndex = 8;
            this.grdGuaranteeTax.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ViewGuaranteeTax});
            // 
            // ViewGuaranteeTax
            // 
            this.ViewGuaranteeTax.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.ViewGuaranteeTax.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.ViewGuaranteeTax.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.ViewGuaranteeTax.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.ViewGuaranteeTax.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.ViewGuaranteeTax.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.ViewGuaranteeTax.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.ViewGuaranteeTax.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.ViewGuaranteeTax.GridControl = this.grdGuaranteeTax;
            this.ViewGuaranteeTax.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.ViewGuaranteeTax.Name = "ViewGuaranteeTax";
            this.ViewGuaranteeTax.OptionsCustomization.AllowGroup = false;
            this.ViewGuaranteeTax.OptionsSelection.MultiSelect = true;
            this.ViewGuaranteeTax.OptionsView.ColumnAutoWidth = false;
            this.ViewGuaranteeTax.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(89, 376);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "&Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(8, 376);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 6;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // GuaranteeTaxForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 411);
            this.Controls.Add(this.grdGuaranteeTax);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Name = "GuaranteeTaxForm";
            this.Text = "Imposto para caução";
            ((System.ComponentModel.ISupportInitialize)(this.grdGuaranteeTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViewGuaranteeTax)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.DataGrid grdGuaranteeTax;
        private DevExpress.XtraGrid.Views.Grid.GridView ViewGuaranteeTax;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOK;
    }
}
