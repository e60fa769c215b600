namespace ContractOne.UI.Approvations
{
    partial class ApprovalPlaceSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.gridAppPlace = new Obberel.UI.DataGrid();
            this.viewAppPlace = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppPlace)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(90, 308);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 19);
            this.cmdCancel.TabIndex = 16;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(9, 308);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 19);
            this.cmdOk.TabIndex = 15;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.gridAppPlace);
            this.groupBox1.Location = new System.Drawing.Point(7, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(516, 293);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione um ou mais locais de aprovação";
            // 
            // gridAppPlace
            // 
            this.gridAppPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppPlace.DontSavePosition = false;
            this.gridAppPlace.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppPlace.Location = new System.Drawing.Point(3, 16);
            this.gridAppPlace.MainView = this.viewAppPlace;
            this.gridAppPlace.Name = "gridAppPlace";
            this.gridAppPlace.Size = new System.Drawing.Size(510, 274);
            this.gridAppPlace.TabIndex = 15;
            this.gridAppPlace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppPlace});
            // 
            // viewAppPlace
            // 
            this.viewAppPlace.GridControl = this.gridAppPlace;
            this.viewAppPlace.Name = "viewAppPlace";
            this.viewAppPlace.OptionsSelection.MultiSelect = true;
            this.viewAppPlace.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewAppPlace.OptionsView.ShowDetailButtons = false;
            this.viewAppPlace.OptionsView.ShowGroupPanel = false;
            // 
            // ApprovalPlaceSelectionForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 339);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Name = "ApprovalPlaceSelectionForm";
            this.Text = "Modelos (Locais) de Aprovação";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppPlace)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.DataGrid gridAppPlace;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppPlace;
    }
}
