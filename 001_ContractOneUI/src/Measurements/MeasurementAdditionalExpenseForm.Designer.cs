namespace ContractOne.UI.Measurements
{
    partial class MeasurementAdditionalExpenseForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.DataGrid gridAdditionalExpenses;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAdditiontalExpenses;
        private Obberel.UI.Button cmdOk;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            gridAdditionalExpenses = new Obberel.UI.DataGrid();
            viewAdditiontalExpenses = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)gridAdditionalExpenses).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewAdditiontalExpenses).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new System.Drawing.Point(93, 215);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 5;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // gridAdditionalExpenses
            // 
            gridAdditionalExpenses.DontSavePosition = false;
            gridAdditionalExpenses.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridAdditionalExpenses.Location = new System.Drawing.Point(12, 9);
            gridAdditionalExpenses.MainView = viewAdditiontalExpenses;
            gridAdditionalExpenses.Name = "gridAdditionalExpenses";
            gridAdditionalExpenses.Size = new System.Drawing.Size(536, 200);
            gridAdditionalExpenses.TabIndex = 4;
            gridAdditionalExpenses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewAdditiontalExpenses });
            // 
            // viewAdditiontalExpenses
            // 
            viewAdditiontalExpenses.GridControl = gridAdditionalExpenses;
            viewAdditiontalExpenses.Name = "viewAdditiontalExpenses";
            viewAdditiontalExpenses.OptionsDetail.EnableMasterViewMode = false;
            viewAdditiontalExpenses.OptionsView.ColumnAutoWidth = false;
            viewAdditiontalExpenses.OptionsView.ShowDetailButtons = false;
            viewAdditiontalExpenses.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Location = new System.Drawing.Point(12, 215);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 3;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // MeasurementAdditionalExpenseForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(560, 247);
            Controls.Add(cmdCancel);
            Controls.Add(gridAdditionalExpenses);
            Controls.Add(cmdOk);
            IconOptions.ShowIcon = false;
            Name = "MeasurementAdditionalExpenseForm";
            Text = "Despesas Adicionais";
            ((System.ComponentModel.ISupportInitialize)gridAdditionalExpenses).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewAdditiontalExpenses).EndInit();
            ResumeLayout(false);
        }
    }
}
