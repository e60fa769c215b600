namespace ContractOne.UI.Measurements
{
    partial class MeasurementLineExpAppForm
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
            cmdOk = new Obberel.UI.Button();
            gridExpApp = new Obberel.UI.DataGrid();
            viewExpApp = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox1 = new Obberel.UI.GroupBox();
            ((System.ComponentModel.ISupportInitialize)gridExpApp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewExpApp).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(8, 262);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 2;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // gridExpApp
            // 
            gridExpApp.Dock = System.Windows.Forms.DockStyle.Fill;
            gridExpApp.DontSavePosition = false;
            gridExpApp.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridExpApp.Location = new System.Drawing.Point(3, 16);
            gridExpApp.MainView = viewExpApp;
            gridExpApp.Name = "gridExpApp";
            gridExpApp.Size = new System.Drawing.Size(636, 230);
            gridExpApp.TabIndex = 3;
            gridExpApp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewExpApp });
            // 
            // viewExpApp
            // 
            viewExpApp.GridControl = gridExpApp;
            viewExpApp.Name = "viewExpApp";
            viewExpApp.OptionsView.ColumnAutoWidth = false;
            viewExpApp.OptionsView.ShowDetailButtons = false;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(gridExpApp);
            groupBox1.Location = new System.Drawing.Point(8, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(642, 249);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            // 
            // MeasurementLineExpAppForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(658, 297);
            Controls.Add(groupBox1);
            Controls.Add(cmdOk);
            Name = "MeasurementLineExpAppForm";
            Text = "Rateio de Despesas";
            ((System.ComponentModel.ISupportInitialize)gridExpApp).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewExpApp).EndInit();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridExpApp;
        private DevExpress.XtraGrid.Views.Grid.GridView viewExpApp;
        private Obberel.UI.GroupBox groupBox1;
    }
}
