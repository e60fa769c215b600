namespace ContractOne.UI.Billings
{
    partial class MeasurementApportionmentHistForm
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
            this.gridMeasurementApportionmentHist = new Obberel.UI.DataGrid();
            this.viewMeasurementApportionmentHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasurementApportionmentHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurementApportionmentHist)).BeginInit();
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
            // gridMeasurementApportionmentHist
            // 
            this.gridMeasurementApportionmentHist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.gridMeasurementApportionmentHist.DontSavePosition = false;
            this.gridMeasurementApportionmentHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMeasurementApportionmentHist.Location = new System.Drawing.Point(3, 3);
            this.gridMeasurementApportionmentHist.MainView = this.viewMeasurementApportionmentHist;
            this.gridMeasurementApportionmentHist.Name = "gridMeasurementApportionmentHist";
            this.gridMeasurementApportionmentHist.Size = new System.Drawing.Size(793, 395);
            this.gridMeasurementApportionmentHist.TabIndex = 2;
            this.gridMeasurementApportionmentHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMeasurementApportionmentHist});
            // 
            // viewMeasurementApportionmentHist
            // 
            this.viewMeasurementApportionmentHist.GridControl = this.gridMeasurementApportionmentHist;
            this.viewMeasurementApportionmentHist.Name = "viewMeasurementApportionmentHist";
            this.viewMeasurementApportionmentHist.OptionsView.ShowDetailButtons = false;
            this.viewMeasurementApportionmentHist.OptionsView.ShowGroupPanel = false;
            // 
            // MeasurementApportionmentHistForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 451);
            this.Controls.Add(this.gridMeasurementApportionmentHist);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "MeasurementApportionmentHistForm";
            this.Text = "Log de liberação";
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasurementApportionmentHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurementApportionmentHist)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridMeasurementApportionmentHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewMeasurementApportionmentHist;
    }
}
