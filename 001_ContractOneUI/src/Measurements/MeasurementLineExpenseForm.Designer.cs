namespace ContractOne.UI.Measurements
{
    partial class MeasurementLineExpenseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be diaposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new Obberel.UI.GroupBox();
            gridMsrLineExpense = new Obberel.UI.DataGrid();
            viewMsrLineExpense = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Obberel.UI.Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridMsrLineExpense).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrLineExpense).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(gridMsrLineExpense);
            groupBox1.Location = new System.Drawing.Point(6, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(502, 192);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // gridMsrLineExpense
            // 
            gridMsrLineExpense.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMsrLineExpense.DontSavePosition = false;
            gridMsrLineExpense.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMsrLineExpense.Location = new System.Drawing.Point(3, 16);
            gridMsrLineExpense.MainView = viewMsrLineExpense;
            gridMsrLineExpense.Name = "gridMsrLineExpense";
            gridMsrLineExpense.Size = new System.Drawing.Size(496, 173);
            gridMsrLineExpense.TabIndex = 0;
            gridMsrLineExpense.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrLineExpense });
            // 
            // viewMsrLineExpense
            // 
            viewMsrLineExpense.GridControl = gridMsrLineExpense;
            viewMsrLineExpense.Name = "viewMsrLineExpense";
            viewMsrLineExpense.OptionsView.ShowDetailButtons = false;
            viewMsrLineExpense.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(6, 201);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // MeasurementLineExpenseForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(514, 232);
            Controls.Add(cmdOk);
            Controls.Add(groupBox1);
            Name = "MeasurementLineExpenseForm";
            Text = "Despesas";
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridMsrLineExpense).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrLineExpense).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.DataGrid gridMsrLineExpense;
        private DevExpress.XtraGrid.Views.Grid.GridView viewMsrLineExpense;
        private Obberel.UI.Button cmdOk;
    }
}
