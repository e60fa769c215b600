namespace ContractOne.UI.Contracts
{
    partial class ActivationContractsForm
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
            this.grdContract = new Obberel.UI.DataGrid();
            this.viewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOk = new Obberel.UI.Button();
            this.btnActivate = new Obberel.UI.Button();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager();
            ((System.ComponentModel.ISupportInitialize)(this.grdContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContract)).BeginInit();
            this.SuspendLayout();
            // 
            // grdContract
            // 
            this.grdContract.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdContract.DontSavePosition = false;
            this.grdContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdContract.Location = new System.Drawing.Point(0, 0);
            this.grdContract.MainView = this.viewContract;
            this.grdContract.Name = "grdContract";
            this.grdContract.Size = new System.Drawing.Size(690, 326);
            this.grdContract.TabIndex = 176;
            this.grdContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContract});
            // 
            // viewContract
            // 
            this.viewContract.GridControl = this.grdContract;
            this.viewContract.Name = "viewContract";
            this.viewContract.OptionsFind.AlwaysVisible = true;
            this.viewContract.OptionsSelection.MultiSelect = true;
            this.viewContract.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewContract.OptionsView.ColumnAutoWidth = false;
            this.viewContract.OptionsView.ShowDetailButtons = false;
            this.viewContract.OptionsView.ShowGroupPanel = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(12, 333);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 174;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnActivate.Location = new System.Drawing.Point(511, 333);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(168, 21);
            this.btnActivate.TabIndex = 178;
            this.btnActivate.Text = "Ativar contratos selecionados";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // ActivationContractsForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 362);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.grdContract);
            this.Controls.Add(this.btnOk);
            this.Name = "ActivationContractsForm";
            this.Text = "Ativação de Contratos";
            ((System.ComponentModel.ISupportInitialize)(this.grdContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContract)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.DataGrid grdContract;
        private DevExpress.XtraGrid.Views.Grid.GridView viewContract;
        private Obberel.UI.Button btnOk;
        private Obberel.UI.Button btnActivate;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
