namespace ContractOne.UI.Supply
{
    partial class QuotationSupplierLineAddExpensesForm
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
            this.OKButton = new Obberel.UI.Button();
            this.additionalExpensesGrid = new Obberel.UI.DataGrid();
            this.additiontalExpensesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cancelButton = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.additionalExpensesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additiontalExpensesView)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(12, 218);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // additionalExpensesGrid
            // 
            this.additionalExpensesGrid.DontSavePosition = false;
            this.additionalExpensesGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.additionalExpensesGrid.Location = new System.Drawing.Point(12, 12);
            this.additionalExpensesGrid.MainView = this.additiontalExpensesView;
            this.additionalExpensesGrid.Name = "additionalExpensesGrid";
            this.additionalExpensesGrid.Size = new System.Drawing.Size(536, 200);
            this.additionalExpensesGrid.TabIndex = 1;
            this.additionalExpensesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.additiontalExpensesView});
            // 
            // additiontalExpensesView
            // 
            this.additiontalExpensesView.GridControl = this.additionalExpensesGrid;
            this.additiontalExpensesView.Name = "additiontalExpensesView";
            this.additiontalExpensesView.OptionsDetail.EnableMasterViewMode = false;
            this.additiontalExpensesView.OptionsView.ColumnAutoWidth = false;
            this.additiontalExpensesView.OptionsView.ShowGroupPanel = false;
            this.additiontalExpensesView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.additiontalExpensesView_CellValueChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(93, 218);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancelar";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // QuotationSupplierLineAddExpensesForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 246);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.additionalExpensesGrid);
            this.Controls.Add(this.OKButton);
            this.Name = "QuotationSupplierLineAddExpensesForm";
            this.Text = "Despesas Adicionais";
            ((System.ComponentModel.ISupportInitialize)(this.additionalExpensesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additiontalExpensesView)).EndInit();
            this.ResumeLayout(false);
        }

        private Obberel.UI.Button OKButton;
        private Obberel.UI.DataGrid additionalExpensesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView additiontalExpensesView;
        private Obberel.UI.Button cancelButton;
    }
}
