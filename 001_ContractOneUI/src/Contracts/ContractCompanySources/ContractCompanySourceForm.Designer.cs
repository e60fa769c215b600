namespace ContractOne.UI.Contracts.ContractCompanySources
{
    partial class ContractCompanySourceForm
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
            this.cmdOk = new Obberel.UI.Button();
            this.gridContractCompSource = new Obberel.UI.DataGrid();
            this.viewContractCompSource = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.btnCancel = new Obberel.UI.Button();

            ((System.ComponentModel.ISupportInitialize)(gridContractCompSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewContractCompSource)).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(9, 336);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 8;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // gridContractCompSource
            // 
            gridContractCompSource.Dock = System.Windows.Forms.DockStyle.Fill;
            gridContractCompSource.DontSavePosition = false;
            gridContractCompSource.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridContractCompSource.Location = new System.Drawing.Point(3, 16);
            gridContractCompSource.MainView = viewContractCompSource;
            gridContractCompSource.Name = "gridContractCompSource";
            gridContractCompSource.Size = new System.Drawing.Size(664, 298);
            gridContractCompSource.TabIndex = 9;
            gridContractCompSource.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContractCompSource });
            // 
            // viewContractCompSource
            // 
            viewContractCompSource.GridControl = gridContractCompSource;
            viewContractCompSource.Name = "viewContractCompSource";
            viewContractCompSource.OptionsView.ColumnAutoWidth = false;
            viewContractCompSource.OptionsView.ShowDetailButtons = false;
            viewContractCompSource.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(gridContractCompSource);
            groupBox1.Location = new System.Drawing.Point(3, 5);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(670, 317);
            groupBox1.TabIndex = 10;
            groupBox1.TabStop = false;
            groupBox1.Text = "Informe as empresas disponíveis para medição/adiantamento";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCancel.Location = new System.Drawing.Point(90, 336);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancelar";
            btnCancel.Click += btnCancel_Click;
            // 
            // ContractCompanySourceForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(677, 371);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            Controls.Add(cmdOk);
            IconOptions.ShowIcon = false;
            Name = "ContractCompanySourceForm";
            Text = "Empresas para medição contratual";
            ((System.ComponentModel.ISupportInitialize)(gridContractCompSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewContractCompSource)).EndInit();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridContractCompSource;
        private DevExpress.XtraGrid.Views.Grid.GridView viewContractCompSource;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.Button btnCancel;
    }
}
