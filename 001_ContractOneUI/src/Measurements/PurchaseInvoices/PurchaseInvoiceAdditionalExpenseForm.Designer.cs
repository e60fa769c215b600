using Obberel.UI.Helpers;

namespace ContractOne.UI.Measurements.PurchaseInvoices
{
    public partial class PurchaseInvoiceAdditionalExpenseForm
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
            this.gridAdditionalExpenses = new Obberel.UI.DataGrid();
            this.viewAdditiontalExpenses = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditionalExpenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiontalExpenses)).BeginInit();
            this.SuspendLayout();
            // 
            // gridAdditionalExpenses
            // 
            this.gridAdditionalExpenses.DontSavePosition = false;
            this.gridAdditionalExpenses.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAdditionalExpenses.Location = new System.Drawing.Point(12, 9);
            this.gridAdditionalExpenses.MainView = this.viewAdditiontalExpenses;
            this.gridAdditionalExpenses.Name = "gridAdditionalExpenses";
            this.gridAdditionalExpenses.Size = new System.Drawing.Size(536, 200);
            this.gridAdditionalExpenses.TabIndex = 7;
            this.gridAdditionalExpenses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiontalExpenses});
            // 
            // viewAdditiontalExpenses
            // 
            this.viewAdditiontalExpenses.GridControl = this.gridAdditionalExpenses;
            this.viewAdditiontalExpenses.Name = "viewAdditiontalExpenses";
            this.viewAdditiontalExpenses.OptionsDetail.EnableMasterViewMode = false;
            this.viewAdditiontalExpenses.OptionsView.ColumnAutoWidth = false;
            this.viewAdditiontalExpenses.OptionsView.ShowDetailButtons = false;
            this.viewAdditiontalExpenses.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(12, 215);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 6;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // PurchaseInvoiceAdditionalExpenseForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 247);
            this.Controls.Add(this.gridAdditionalExpenses);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "PurchaseInvoiceAdditionalExpenseForm";
            this.Text = "Despesas Adicionais";
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditionalExpenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiontalExpenses)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.DataGrid gridAdditionalExpenses;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAdditiontalExpenses;
        private Obberel.UI.Button cmdOk;
    }
}
