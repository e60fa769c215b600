namespace ContractOne.UI.Billings
{
    partial class MeasurementHistForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region some code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new Obberel.UI.Button();
            this.gridMeasurementHist = new Obberel.UI.DataGrid();
            this.viewMeasurementHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasurementHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurementHist)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(7, 416);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridMeasurementHist
            // 
            this.gridMeasurementHist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.gridMeasurementHist.DontSavePosition = false;
            this.gridMeasurementHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMeasurementHist.Location = new System.Drawing.Point(3, 3);
            this.gridMeasurementHist.MainView = this.viewMeasurementHist;
            this.gridMeasurementHist.Name = "gridMeasurementHist";
            this.gridMeasurementHist.Size = new System.Drawing.Size(793, 395);
            this.gridMeasurementHist.TabIndex = 2;
            this.gridMeasurementHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMeasurementHist});
            // 
            // viewMeasurementHist
            // 
            this.viewMeasurementHist.GridControl = this.gridMeasurementHist;
            this.viewMeasurementHist.Name = "viewMeasurementHist";
            this.viewMeasurementHist.OptionsView.ShowDetailButtons = false;
            this.viewMeasurementHist.OptionsView.ShowGroupPanel = false;
            // 
            // MeasurementHistForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 451);
            this.Controls.Add(this.gridMeasurementHist);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "MeasurementHistForm";
            this.Text = "Log de medição";
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasurementHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurementHist)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridMeasurementHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewMeasurementHist;
    }
}
