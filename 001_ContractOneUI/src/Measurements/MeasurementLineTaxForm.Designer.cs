namespace ContractOne.UI.Measurements
{
    public partial class MeasurementLineTaxForm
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

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            this.cmdOk = new Obberel.UI.Button();
            this.taxGrid = new Obberel.UI.DataGrid();
            this.viewTax = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.taxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTax)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 245);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 26;
            this.cmdOk.Text = "&OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // taxGrid
            // 
            this.taxGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taxGrid.DontSavePosition = false;
            this.taxGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.taxGrid.Location = new System.Drawing.Point(8, 6);
            this.taxGrid.MainView = this.viewTax;
            this.taxGrid.Name = "taxGrid";
            this.taxGrid.Size = new System.Drawing.Size(658, 233);
            this.taxGrid.TabIndex = 25;
            this.taxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewTax});
            // 
            // viewTax
            // 
            this.viewTax.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTax.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewTax.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTax.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewTax.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTax.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewTax.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTax.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewTax.GridControl = this.taxGrid;
            this.viewTax.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewTax.Name = "viewTax";
            this.viewTax.OptionsBehavior.AutoPopulateColumns = false;
            this.viewTax.OptionsCustomization.AllowFilter = false;
            this.viewTax.OptionsCustomization.AllowGroup = false;
            this.viewTax.OptionsCustomization.AllowQuickHideColumns = false;
            this.viewTax.OptionsCustomization.AllowSort = false;
            this.viewTax.OptionsDetail.AllowZoomDetail = false;
            this.viewTax.OptionsDetail.EnableMasterViewMode = false;
            this.viewTax.OptionsDetail.ShowDetailTabs = false;
            this.viewTax.OptionsDetail.SmartDetailExpand = false;
            this.viewTax.OptionsView.ColumnAutoWidth = false;
            this.viewTax.OptionsView.ShowGroupPanel = false;
            // 
            // MeasurementLineTaxForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 280);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.taxGrid);
            this.MaximizeBox = false;
            this.Name = "MeasurementLineTaxForm";
            this.Text = "Impostos";
            ((System.ComponentModel.ISupportInitialize)(this.taxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTax)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid taxGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView viewTax;
    }
}
